/*
 * Ordered key/value pairs for a request, kept as two index-aligned vectors. Pushes alternate
 * between key and value, so pairs must be pushed whole; toString joins them as key=value strings
 * separated by '&'. Keys pushed as mergeable let RequestSelector fold a later list with the same
 * id into this one: shared values are joined and missing keys are moved over.
 */
using com.quarevex;
using com.quarevex.util;

namespace com.galmetia.net.requests
{
	public class RequestParameterList : VGObject {
		private VGVector<string> _keys;
		private VGVector<RequestParameter> _params;	
		private VGVector<string> _mergableKeys;
		private bool _isSent;
		private bool _mergable;
		
		protected string _id = string.Empty;
		
		/// <summary>
		/// Counts pushes: an even count means the next push is a key, and an odd count means a
		/// value.
		/// </summary>
		private int _index;
		
		public RequestParameterList() {
			_keys = new VGVector<string>();
			_params = new VGVector<RequestParameter>();
			_mergableKeys = new VGVector<string>();
		}

		public void push(string parameter) {
			// Example: pushPair("a", "x") takes _index from 0 to 1 while storing key a, then from
			// 1 to 2 while storing value x at the same position.
			if (_index % 2 == 0) {
				_keys.push(parameter);
				_index++;
			} else {
				pushParameter(new RequestParameter(parameter));
			}
		}
		
		public void pushPair(string key, string value) {
			push(key);
			push(value);
		}
		
		public void pushPairInt(string key, int value) {
			push(key);
			pushInt(value);
		}
		
		public void pushPairBoolean(string key, bool value) {
			push(key);
			pushBoolean(value);
		}
		
		private void pushBoolean(bool value) {
			push(value ? "1" : "0");
		}

		/// <summary>
		/// Advances _index itself, so it must follow a key push to keep keys and values aligned.
		/// </summary>
		public void pushParameter(RequestParameter parameter) {
			_params.push(parameter);
			_index++;
		}
		
		public void pushInt(int parameter) {
			push(StringUtil.intToString(parameter));
		}

		public void pushLong(long parameter) {
			// Written as uppercase hexadecimal; for example, 255 becomes FF.
			push(parameter.ToString("X"));
		}
		
		public void pushDelayedParameter(RequestParameter parameter) {
			pushParameter(parameter);
		}

		public void pushMergableKey(string parameter) {
			push(parameter);
			_mergableKeys.push(parameter);
		}
		
		/// <summary>
		/// Removes the first matching pair from both vectors and drops the key from the mergeable
		/// list. Returns null when the key is absent.
		/// </summary>
		public RequestParameter remove(string key) {
			int i = 0;
			RequestParameter result = null;
			for (i = 0; i < _keys.getLength(); i++) {
				if (_keys[i] == key) {
					result = _params[i];
					_keys.splice(i, 1);
					_params.splice(i, 1);
					break;
				}
			}
			for (i = 0; i < _mergableKeys.getLength(); i++) {
				if (_mergableKeys[i] == key) {
					_mergableKeys.splice(i, 1);
					break;
				}
			}

			return result;
		}
		
		public string toString() {
			string result = string.Empty;
			for (int i = 0; i < _keys.getLength(); i++) {
				var value = _params[i].value;
				// Optional parameters with empty values are left out, and a null key or value
				// prints as NULL. Example: keys a and uid with values 1 and 7 give a=1&uid=7.
				if (_params[i].optional && value.Length == 0) {
				    continue;
				}
				if (result.Length > 0) {
					result += "&";
				}
				result += (_keys[i] ?? "NULL");
				result += "=";
				result += value ?? "NULL";
			}
			return result;
		}
		
		public string getValue(string key) {
			RequestParameter param = getParam(key);
			return param == null ? string.Empty : param.value;
		}
		
		public RequestParameter getParam(string key) {
			for (int i = 0; i < _keys.getLength(); i++) {
				if (_keys[i] == key) {
					return _params.get(i);
				}
			}
			return null;
		}

		public void initMergability(string id) {
			_mergable = true;
			_id = id;
		}
		
		/// <summary>
		/// First joins the values of mergeable keys that both lists hold, skipping a key when
		/// either side lacks the parameter. Then it moves over mergeable keys found only in the
		/// other list.
		/// </summary>
		public virtual void merge(RequestParameterList parameters) {
			foreach (string key in _mergableKeys) {
				mergeParameters(getParam(key), parameters.getParam(key));
			}
			for (int i = 0; i < parameters._mergableKeys.getLength(); i++) {
				var key = parameters._mergableKeys[i];
				if (getParam(key) == null) {
					_keys.push(key);
					_mergableKeys.push(key);
					// remove also deletes the key from parameters._mergableKeys, so i-- keeps the
					// loop on the next key, which has slid into this slot.
					_params.push(parameters.remove(key));
					i--;
				}
			}
		}
		
		protected void mergeParameters(RequestParameter headParam, RequestParameter nextParam) {
			if (headParam == null || nextParam == null) {
				return;
			}
			
			headParam.merge(nextParam);
		}

		public bool mergable {
			get {return _mergable;}
		}

		public virtual string id {
			get {return _id;}
		}
		
		public bool isSent {
			get {return _isSent;}
			set {_isSent = value;}
		}

		public VGVector<string> keys {
			get { return _keys; }
		}
	}
}

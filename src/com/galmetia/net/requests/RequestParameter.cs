/*
 * A single request value that can absorb another value for the same key. merge appends the other
 * value after a ',' separator using StringUtil.concatList. optional is false here, so toString
 * never drops this parameter when it is empty.
 */
using com.quarevex;
using com.quarevex.util;

namespace com.galmetia.net.requests
{
	public class RequestParameter : VGObject {
		protected string _value = string.Empty;
		protected string _separator = ",";
		
		public RequestParameter(string value) {
			_value = value;
		}

		public virtual string value {
			get {return _value;}
			set {_value = value;}
		}
		
		public virtual void merge(RequestParameter newParam) {
			_value = StringUtil.concatList(value, _separator, newParam.value);
		}

		public virtual bool optional {
			get { return false; }
		}
	}
}

/*
 * Checks values read from a Pack against a list of type codes sent ahead of them.
 * readSerializationDebugInfo loads an action name, a count and that many byte-sized codes. After
 * that, each compareCurrentChunk call compares the next code with the type actually read and logs
 * any mismatch or overrun through Unity's Debug.Log. De resets the index and drops the list, which
 * turns the checks off again.
 */
using System;
using UnityEngine;
using com.galmetia.utils.serialization;
using com.galmetia.types;
using com.quarevex;


namespace com.galmetia.utils.serialization
{
    public class SerializationDebug : VGObject
    {
        public const Boolean ENABLE_TRACE = false;
        public static Boolean enabled = false;
        private int _currentIndex;
        private VGVector<int> _serializationTypes;
        private int _serializationLength;
        private string _serverActionName = string.Empty;

        public SerializationDebug()
            : base()
        {
        }

        public void De()
        {
            _currentIndex = 0;
            if (_serializationTypes != null)
                _serializationTypes = null;
        }

        /// <summary>
        /// Clears the Pack's debug flag during the read and sets it afterwards. The flag is static,
        /// so from then on shiftBack does nothing on any Pack. Codes are read as signed bytes.
        /// </summary>
        public void readSerializationDebugInfo(Pack pack)
        {
            _serializationTypes = new VGVector<int>();

            pack.debug = false;

            _serverActionName = pack.getUTF();
            _serializationLength = pack.getInt();
            for (int i = 0; i < _serializationLength; i++)
            {
                _serializationTypes.push(pack.getByte());
            }
            pack.debug = true;
        }

        /// <summary>
        /// Does nothing before readSerializationDebugInfo or after De. The index advances even
        /// after a mismatch or an overrun, so each call consumes one code.
        /// </summary>
        public void compareCurrentChunk(int chunkType)
        {
            if (!isFromAction())
            {
                return;
            }
            Debug.Log("current index:" + _currentIndex);
            
            if(_serializationTypes.Length <= _currentIndex){
                Debug.Log("Possible serialization error: reading too many chunks");
            }else{
                int dataType = _serializationTypes.get(_currentIndex);
                if(dataType != chunkType){
                    var serverType = PrimitiveType.toString(dataType);
                    var unityType = PrimitiveType.toString(chunkType);
                    Debug.Log("Possible serialization error: server type " + serverType + ", read as " + unityType);
                }
            }
            _currentIndex++;
        }
        
        private Boolean isFromAction()
        {
            return _serializationTypes != null;
        }

        /// <summary>
        /// Steps the index back by one, so the next compareCurrentChunk checks the same code again.
        /// </summary>
        public void shiftBack()
        {
            _currentIndex--;
        }

        public VGVector<int> serializationTypes
        {
            get { return _serializationTypes; }
        }

        public string serverActionName
        {
            get { return _serverActionName; }
        }

        public int serializationLength
        {
            get { return _serializationLength; }
        }

    }
}

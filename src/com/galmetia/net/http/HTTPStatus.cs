/*
 * Integer phases of an HTTP exchange: none, uploading, downloading, finished OK or failed.
 */
using com.quarevex;

namespace com.galmetia.net.http
{
    public class HTTPStatus : VGObject {
        public const int NONE = 0;
        public const int UPLOADING = 1;
        public const int DOWNLOADING = 2;
        public const int OK = 3;
        public const int ERROR = 4; 
    }
}

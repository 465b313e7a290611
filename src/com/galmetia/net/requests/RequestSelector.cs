/*
 * Picks the next request from a queue without removing it. Expired requests are first dropped from
 * the front. If the head is mergeable and not yet sent, the following requests with the same id
 * are folded into it and removed, stopping at the first one that does not match. tryReorderPrior
 * moves the first priority request to the front.
 */
using com.quarevex;

namespace com.galmetia.net.requests
{
    public class RequestSelector : VGObject {
        public RequestSelector():base() {
        }

        public static Request getNextRequest(VGVector<Request> queue) {
            removeExpired(queue);
            if (queue.getLength() == 0) {
                return null;
            }
            if (queue.getLength() > 1) {
                int i;
                RequestParameterList requestHead = queue[0].parameters;                
                // Once a performer has marked the head as sent, later requests are no longer
                // merged into it.
                if (requestHead.mergable && !requestHead.isSent) {
                    for (i = 1; i < queue.getLength(); i++) {
                        RequestParameterList requestNew = queue[i].parameters;
                        if (requestNew.mergable && requestNew.id == requestHead.id) {
                            requestHead.merge(requestNew);
                            queue.splice(i, 1);
                            // splice shifted the next request into slot i, so i steps back to
                            // check it.
                            i--;                        

                        } else {
                            break;
                        }
                    }
                }
            }
            return queue[0];            
        }

        private static bool tryReorderPrior(VGVector<Request> queue) {
            if (queue.getLength() > 1 && !queue[0].priority) {
                for (int i = 1; i < queue.getLength(); i++) {
                    if (queue[i].priority) {
                        Request priorRequest = queue[i];
                        queue.splice(i, 1);
                        queue.unshift(priorRequest);
                        removeExpired(queue);
                        if (queue.getLength() == 0) {
                            return false;
                        }
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only the front is examined: the loop stops at the first live request, so expired
        /// requests behind it stay. An expiration of 0 never expires. Example: a request created at
        /// 1000 with expiration 500 is dropped once the timer passes 1500.
        /// </summary>
        private static void removeExpired(VGVector<Request> netQueue) {
            if (netQueue.getLength() == 0) {
                return;
            }
            Request theRequest = netQueue[0];
            while (theRequest.expiration > 0 && VGSystem.getTimer() > theRequest.timeCreated + theRequest.expiration) {
                netQueue.splice(0, 1);
                if (netQueue.getLength() > 0) {
                    theRequest = netQueue[0];
                } else {
                    return;
                }   
            }
        }
    }
}

/*
 * Tests request parameter serialization and how the selector picks the next request from a queue.
 * Pairs are expected as key=value joined by & in push order. Longs are written as uppercase hex,
 * so 255 gives FF and -1 gives sixteen Fs. Booleans are written as 1 or 0. Consecutive mergable
 * requests sharing an id are combined by joining their values with commas, and expired requests at
 * the head of the queue are discarded.
 */
using System.Threading;
using com.galmetia.net.requests;
using com.quarevex;
using Xunit;

namespace GameTests
{
    public class RequestTests
    {
        [Fact]
        public void ParameterListIsWrittenInPushOrder()
        {
            var parameters = new RequestParameterList();
            parameters.pushPair("a", "dbgl");
            parameters.pushPairInt("clv", 3232);
            parameters.push("id");
            parameters.pushLong(255L);
            parameters.push("neg");
            parameters.pushLong(-1L);
            parameters.pushPairBoolean("on", true);
            parameters.pushPairBoolean("off", false);

            Assert.Equal("a=dbgl&clv=3232&id=FF&neg=FFFFFFFFFFFFFFFF&on=1&off=0", parameters.toString());
        }

        [Fact]
        public void SelectorMergesFollowingRequestsWithTheSameId()
        {
            var queue = new VGVector<Request>();
            // The first two requests share the id "send" and can merge; the third has a different
            // id, so it must stay separate.
            queue.push(new Request(Mergable("send", "3"), false, 0, null));
            queue.push(new Request(Mergable("send", "5"), false, 0, null));
            queue.push(new Request(Mergable("other", "7"), false, 0, null));

            Request next = RequestSelector.getNextRequest(queue);

            Assert.Equal("c=3,5", next.parameters.toString());
            Assert.Equal(2, queue.Length);
        }

        [Fact]
        public void SelectorDropsExpiredRequestsAtTheHead()
        {
            var queue = new VGVector<Request>();
            var plain = new RequestParameterList();
            plain.pushPair("a", "x");
            queue.push(new Request(plain, false, 1, null));
            var live = new RequestParameterList();
            live.pushPair("a", "y");
            queue.push(new Request(live, false, 0, null));

            // The head request was built with 1 as its third argument and the live one with 0.
            // Sleeping 20 ms lets the head count as expired before selection.
            Thread.Sleep(20);

            Assert.Equal("a=y", RequestSelector.getNextRequest(queue).parameters.toString());
            Assert.Equal(1, queue.Length);
        }

        /// <summary>
        /// Builds a list tagged with an id, so that the selector can merge it with neighbours
        /// carrying the same id under key c.
        /// </summary>
        private static RequestParameterList Mergable(string id, string value)
        {
            var parameters = new RequestParameterList();
            parameters.initMergability(id);
            parameters.pushMergableKey("c");
            parameters.push(value);
            return parameters;
        }
    }
}

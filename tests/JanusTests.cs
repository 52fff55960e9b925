/*
 * Tests the MessageHandler queue against RecordingComms, an in-memory link. The link records every
 * payload sent, can hold its connect, drop or echo, and Reply feeds text back to the handler on
 * the caller's thread. LineHandler counts a reply as complete at its first newline and sets
 * pinging to 0. Each test opens comms, queues MessageItems, then sends replies or waits for
 * timeouts, and checks the order of sent payloads, tag superseding, retries, reconnects and
 * character spacing. Two further tests cover licence key checks and boolean parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Janus.Comms;
using Janus.Licensing;
using Janus.MessageHandler;
using Xunit;

namespace Tests
{
    public class JanusTests
    {
        /// <summary>Comms supplied by the test: records what is sent, and can echo it back.</summary>
        private class RecordingComms : CommsInterface
        {
            private readonly List<string> _sent = new List<string>();
            /// <summary>
            /// When set, each sent payload is raised back as received data about 10 ms later;
            /// character spacing waits for that echo before sending the next character.
            /// </summary>
            public bool Echo;
            /// <summary>
            /// When set, Connect only counts the call and leaves the link down until the test calls
            /// Up.
            /// </summary>
            public bool HoldConnect;
            public int Connects;
            public int Disconnects;

            /// <summary>
            /// Up, Drop, Reply and the echo raise these without a null check, so the handler must
            /// have subscribed in Initialize first.
            /// </summary>
            public event ConnectionStatusChangedEventHandler onConnectionStatusChanged;
            public event ReceivedFromNetworkEventHandler onReceivedFromNetwork;
            public bool IsConnected { get; private set; }

            public string[] Sent
            {
                // The list is copied under the lock because SendData can run on timer or echo
                // threads while a test is reading.
                get { lock (_sent) return _sent.ToArray(); }
            }

            public void Connect()
            {
                Connects++;
                // Without HoldConnect the link comes up inside the handler's own Connect call, so
                // a queued message can go out before OpenComms returns.
                if (!HoldConnect) Up();
            }

            public void Up()
            {
                IsConnected = true;
                onConnectionStatusChanged(true);
            }

            public void Drop()
            {
                IsConnected = false;
                onConnectionStatusChanged(false);
            }

            /// <summary>
            /// Unlike Drop, this raises no status event: it only counts the call and marks the link
            /// down.
            /// </summary>
            public void Disconnect()
            {
                Disconnects++;
                IsConnected = false;
            }

            public void SendData(byte[] data)
            {
                // Payloads are stored as UTF-8 strings, so a character-spaced message appears as
                // one entry per character.
                lock (_sent) _sent.Add(Encoding.UTF8.GetString(data));
                // The echo comes back a little later, as it would over a line.
                if (Echo) Task.Delay(10).ContinueWith(t => onReceivedFromNetwork(data));
            }

            public void Reply(string text)
            {
                // The handler's receive path runs synchronously here, so the assertion on the next
                // line already sees anything sent in response.
                onReceivedFromNetwork(Encoding.UTF8.GetBytes(text));
            }
        }

        /// <summary>A protocol of replies that end in a newline.</summary>
        private class LineHandler : MessageHandler
        {
            public LineHandler()
            {
                // The tests compare exact Sent arrays, which leaves no room for extra traffic from
                // the pinging that 0 stands in place of.
                PING_TIME_PERIOD = 0;
            }

            protected override string OnHandleInput(string inputBuffer, MessageItem lastSent, out bool more, out bool async)
            {
                more = false;
                async = false;
                // Returns the input left after the first newline, e.g. "" for "ok\n", or null when
                // no newline has arrived yet.
                int end = inputBuffer.IndexOf('\n');
                return end < 0 ? null : inputBuffer.Substring(end + 1);
            }
        }

        /// <summary>
        /// Uses the three-argument Initialize only when character spacing is wanted, then opens
        /// comms; the fresh stub connects at once.
        /// </summary>
        private static RecordingComms Open(MessageHandler handler, bool characterSpacing = false)
        {
            RecordingComms comms = new RecordingComms();
            if (characterSpacing) handler.Initialize(comms, true, true);
            else handler.Initialize(comms);
            handler.OpenComms();
            return comms;
        }

        /// <summary>
        /// Checks the condition every 20 ms and throws TimeoutException, which fails the test, once
        /// timeoutMs has passed.
        /// </summary>
        private static void WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void QueueSendsOneMessageAtATimeInOrder()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler);
            handler.AddMessage(new MessageItem("A"));
            handler.AddMessage(new MessageItem("B"));
            handler.AddMessage(new MessageItem("C"));
            // Only the head of the queue is on the wire. Each reply releases the next message, and
            // because Reply is synchronous the next send can be asserted straight away.
            Assert.Equal(new[] { "A" }, comms.Sent);
            comms.Reply("ok\n");
            Assert.Equal(new[] { "A", "B" }, comms.Sent);
            comms.Reply("ok\n");
            Assert.Equal(new[] { "A", "B", "C" }, comms.Sent);
        }

        [Fact]
        public void MessagesAddedBeforeTheLinkIsUpGoOutOnceItIs()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = new RecordingComms();
            comms.HoldConnect = true;
            handler.Initialize(comms);
            handler.OpenComms();
            handler.AddMessage(new MessageItem("A"));
            // OpenComms made exactly one Connect attempt, and A stays queued while the link is
            // down; Up raises the status event and A is sent.
            Assert.Equal(1, comms.Connects);
            Assert.Empty(comms.Sent);
            comms.Up();
            Assert.Equal(new[] { "A" }, comms.Sent);
        }

        [Fact]
        public void DefaultHandlerTakesAnyReplyAsTheAnswer()
        {
            MessageHandler handler = new MessageHandler();
            handler.PING_TIME_PERIOD = 0;
            RecordingComms comms = Open(handler);
            handler.AddMessage(new MessageItem("A"));
            handler.AddMessage(new MessageItem("B"));
            // The base handler has no override. Reply runs on a task with a 5 s limit, so a parse
            // that never returns fails the test instead of hanging it.
            Assert.True(Task.Run(() => comms.Reply("ok")).Wait(5000), "the reply is parsed and done with");
            Assert.Equal(new[] { "A", "B" }, comms.Sent);
        }

        [Fact]
        public void DelayBetweenMessagesPendingAtCloseDoesNotHoldTheQueueAfterReopening()
        {
            LineHandler handler = new LineHandler();
            // A 5 s gap follows A's reply. B is asserted straight after AddMessage, so the gap
            // still pending at CloseComms must not survive the reopen.
            handler.DELAY_BETWEEN_MESSAGES = 5000;
            RecordingComms comms = Open(handler);
            handler.AddMessage(new MessageItem("A"));
            comms.Reply("ok\n");
            handler.CloseComms();
            handler.OpenComms();
            handler.AddMessage(new MessageItem("B"));
            Assert.Equal(new[] { "A", "B" }, comms.Sent);
        }

        [Fact]
        public void DelayBetweenMessagesPendingAtALinkDropSendsNothingUntilTheLinkIsBack()
        {
            LineHandler handler = new LineHandler();
            handler.DELAY_BETWEEN_MESSAGES = 100;
            RecordingComms comms = Open(handler);
            handler.AddMessage(new MessageItem("A"));
            comms.Reply("ok\n");
            handler.AddMessage(new MessageItem("B"));
            // B was queued during the 100 ms gap after A, and the link is then dropped. Nothing
            // more may be sent during the 500 ms sleep while the link is down.
            comms.Drop();
            Thread.Sleep(500);
            Assert.Equal(new[] { "A" }, comms.Sent);
            // The deferred reconnect brings the link back and B goes out on it.
            WaitUntil(() => comms.Sent.Length >= 2);
            handler.CloseComms();
            Assert.Equal(new[] { "A", "B" }, comms.Sent.Take(2));
        }

        [Fact]
        public void TaggedMessageSupersedesQueuedOneWithTheSameTag()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler);
            handler.AddMessage(new MessageItem("first"));
            // The untagged first is sent at once, so level 1 and power wait in the queue.
            handler.AddMessage(new MessageItem("level 1", "level"));
            handler.AddMessage(new MessageItem("other", "power"));
            MessageItem latest = new MessageItem("level 2", "level");
            latest.TagBlock = BlockTagsType.SINGLE;
            handler.AddMessage(latest);
            comms.Reply("ok\n");
            comms.Reply("ok\n");
            comms.Reply("ok\n");
            // latest shares the level tag and is marked SINGLE. The sent order shows that level 1
            // was removed and level 2 went after other, rather than in level 1's place.
            Assert.Equal(new[] { "first", "other", "level 2" }, comms.Sent);
        }

        [Fact]
        public void TimeoutResendsWhileRetriesLastThenReconnects()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler);
            // A 200 ms timeout with one retry. A is sent, resent after the first timeout, and
            // after the second the handler disconnects and reconnects; the requeued A is the third
            // send.
            MessageItem item = new MessageItem("A", null, 200);
            item.Retries = 1;
            handler.AddMessage(item);
            // With no retries left it reconnects, and the requeued message goes out again.
            WaitUntil(() => comms.Sent.Length >= 3);
            // Closing first stops further resends, and Take(3) ignores anything sent after the
            // wait ended.
            handler.CloseComms();
            Assert.Equal(new[] { "A", "A", "A" }, comms.Sent.Take(3));
            Assert.True(comms.Disconnects >= 1 && comms.Connects >= 2);
        }

        [Fact]
        public void TimeoutAfterABlockResendsTheMessageInFlight()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler);
            MessageItem start = new MessageItem("S");
            start.TagBlock = BlockTagsType.BLOCKSTART;
            MessageItem end = new MessageItem("E");
            end.TagBlock = BlockTagsType.BLOCKEND;
            MessageItem next = new MessageItem("X", null, 200);
            next.Retries = 1;
            handler.AddMessage(start);
            handler.AddMessage(end);
            handler.AddMessage(next);
            // These two replies answer S and E; X is never answered. The fourth send being X shows
            // that the timeout resends the message in flight, not a member of the finished block.
            comms.Reply("ok\n");
            comms.Reply("ok\n");
            WaitUntil(() => comms.Sent.Length >= 4);
            handler.CloseComms();
            Assert.Equal(new[] { "S", "E", "X", "X" }, comms.Sent.Take(4));
        }

        [Fact]
        public void CharacterSpacingSendsEachCharacterAfterTheEchoOfTheLast()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler, true);
            // Echo is switched on after Open and before the message, so each character's echo
            // returns about 10 ms later and releases the next one.
            comms.Echo = true;
            handler.AddMessage(new MessageItem("ABCDE"));
            WaitUntil(() => comms.Sent.Length == 5);
            Assert.Equal(new[] { "A", "B", "C", "D", "E" }, comms.Sent);
        }

        [Fact]
        public void CharacterSpacingResendsACharacterWhoseEchoDoesNotCome()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler, true);
            handler.AddMessage(new MessageItem("AB"));
            WaitUntil(() => comms.Sent.Length == 2, 15000);
            // Without echo, A is sent, no echo comes back, and A is sent again within 15 s; B is
            // never sent.
            Assert.Equal(new[] { "A", "A" }, comms.Sent);
        }

        [Fact]
        public void CharacterSpacingTimesOutAByteMessageLikeAnyOther()
        {
            LineHandler handler = new LineHandler();
            RecordingComms comms = Open(handler, true);
            // Under character spacing a byte payload is sent whole, as the single "AB" entries
            // show, and it is still resent after its 200 ms timeout.
            MessageItem item = new MessageItem(Encoding.UTF8.GetBytes("AB"), null, 200);
            item.Retries = 1;
            handler.AddMessage(item);
            WaitUntil(() => comms.Sent.Length >= 2);
            handler.CloseComms();
            Assert.Equal(new[] { "AB", "AB" }, comms.Sent.Take(2));
        }

        [Fact]
        public void LicenceIsDemoOnceThenUnlicensedForKeysNotSignedByTheMaker()
        {
            ECDsa forger = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            byte[] payload = Encoding.UTF8.GetBytes("0=127.0.0.1;2=STANDARD;3=1");
            // The key has the payload.signature shape, but it is signed by a freshly made key pair
            // rather than the maker's, so Decode returns null.
            string forged = Convert.ToBase64String(payload) + "." + Convert.ToBase64String(forger.SignData(payload, HashAlgorithmName.SHA256));
            Assert.Null(LicenceScheme.JANUS_STANDARD_DRIVERS.Decode(forged));

            Licensing licensing = new Licensing();
            // The first failed check still returns true and reports DEMO. The next bad key returns
            // false, reports UNLICENSED, and IsValidLicense is false.
            Assert.True(licensing.CheckLicense(forged, "STANDARD", 1));
            Assert.Equal("DEMO", licensing.StatusLicense());
            Assert.False(licensing.CheckLicense("not a key", "STANDARD", 1));
            Assert.Equal("UNLICENSED", licensing.StatusLicense());
            Assert.False(licensing.IsValidLicense());
        }

        [Fact]
        public void BooleanParsesOnlyTrueOrFalse()
        {
            // Case is ignored for true and false. Any other word, or null, gives null rather than
            // false.
            Assert.True(Janus.Utils.Boolean.ParseOrNull("TRUE"));
            Assert.False(Janus.Utils.Boolean.ParseOrNull("false"));
            Assert.Null(Janus.Utils.Boolean.ParseOrNull("yes"));
            Assert.Null(Janus.Utils.Boolean.ParseOrNull(null));
        }
    }
}

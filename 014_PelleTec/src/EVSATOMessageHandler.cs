/*
 * Adapts the message handler to an IxtaRel parent: sending a message raises the parent's busy
 * feedback, and input goes to the parent with the last sent message.
 */
using Crestron.SimplSharp;                          // For Basic SIMPL# Classes

using Janus.MessageHandler;


namespace PelleTec
{
    public class EVSATOMessageHandler : MessageHandler
    {
       IxtaRel _parent;

        public EVSATOMessageHandler(IxtaRel parent)
        {
            _parent = parent;
            PING_TIME_PERIOD = 0;

        }
        protected override void OnSendMessageNow(MessageItem msg)
        {
            // Busy is raised before the base class sends the message.
            _parent.SetBusyFeedback(1);
            base.OnSendMessageNow(msg);
        }

        protected override string OnHandleInput(string inputBuffer, MessageItem lastSent, out bool more, out bool async)
        {


            more = false;
            async = false;
            if (inputBuffer == null || inputBuffer.Length == 0)
            {
                // Null or empty input only clears busy, skipping response processing.
                _parent.SetBusyFeedback(0);
                return null;
            }

            _parent.ProcessResponse(inputBuffer, lastSent);




            // Busy is not cleared here after processing.
            return "";
        }

    }

}

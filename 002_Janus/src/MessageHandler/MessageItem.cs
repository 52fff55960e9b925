/**
 * One queued message: its payload, the tag that lets a newer message supersede it, its place in a
 * block, and its timeout and retries (-1 for the handler's defaults).
 */
namespace Janus.MessageHandler {
	public class MessageItem {

		public object Message { get; set; }
		public string Tag { get; set; }
		public BlockTagsType TagBlock { get; set; }
		public int Timeout { get; set; }
		public int Retries { get; set; }
		public bool InhibitTimer { get; set; }

		public MessageItem() : this(null, null, -1) {
		}

		public MessageItem(object message) : this(message, null, -1) {
		}

		public MessageItem(object message, string tag) : this(message, tag, -1) {
		}

		public MessageItem(object message, string tag, int timeout) {
			Message = message;
			Tag = tag;
			TagBlock = BlockTagsType.NONE;
			Timeout = timeout;
			Retries = -1;
		}
	}
}

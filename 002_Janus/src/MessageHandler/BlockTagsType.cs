/**
 * Represents the different types of block string parsing possibilities.
 */
namespace Janus.MessageHandler {

	public enum BlockTagsType {

		SINGLE = 0,			/* A single start and end block of data */
		BLOCKSTART = 1,		/* The beginning of a multi-chunk block */
		BLOCKEND = 2,		/* The end of a multi-chunk block */
		INBLOCK = 3,		/* Inside a multi-chunk block */
		/// <summary>
		/// NONE differs from SINGLE: no block tags at all, versus one complete tagged block.
		/// </summary>
		NONE = 4			/* no blocking data */
	}
}

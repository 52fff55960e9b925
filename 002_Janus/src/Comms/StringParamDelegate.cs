/*
 * Declares a callback type that receives one Crestron SimplSharpString argument.
 */
using Crestron.SimplSharp;

namespace Janus.Comms {
	public delegate void StringParamDelegate(SimplSharpString str);
}

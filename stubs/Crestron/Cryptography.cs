// Stand-in for the control processor's runtime (Crestron.SimplSharp.Cryptography), handing on to
// the framework's MD5.
namespace Crestron.SimplSharp.Cryptography
{
    public class MD5
    {
        public static MD5 Create() { return new MD5(); }
        public byte[] ComputeHash(byte[] data) { return System.Security.Cryptography.MD5.HashData(data); }
    }
}

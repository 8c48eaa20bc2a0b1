// Stand-in for the Crestron processor's SDK (Crestron.SimplSharp.Cryptography): hands on to .NET's MD5.
namespace Crestron.SimplSharp.Cryptography
{
    public class MD5
    {
        private readonly System.Security.Cryptography.MD5 _md5 = System.Security.Cryptography.MD5.Create();

        public static MD5 Create() { return new MD5(); }

        public byte[] ComputeHash(byte[] buffer) { return _md5.ComputeHash(buffer); }
    }
}

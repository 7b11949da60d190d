using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MiviNia
{
    public static class Misc
    {
        /// <summary>Lowercase hex MD5 of the string's UTF-8 bytes.</summary>
        public static string MD5HashHex(string s)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        /// <summary>f(obj), or <paramref name="def"/> when obj is null.</summary>
        public static R NullSafe<T, R>(this T obj, Func<T, R> f, R def = default(R)) where T : class
        {
            return obj == null ? def : f(obj);
        }
    }
}

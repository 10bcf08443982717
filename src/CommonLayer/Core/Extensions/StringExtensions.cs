/*
 * Encodes a string's UTF-8 bytes as Base64, and a null string throws.
 */
using System;
using System.Text;

namespace jalneLin.Filing.CommonLayer.Core.Extensions
{
    public static class StringExtensions
    {
        public static string Base64Encode(this string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }
    }
}

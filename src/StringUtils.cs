/*
 * Extension shortcuts for string.IsNullOrEmpty and string.Format.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InternetOrder {
    public static class StringUtils {
        public static bool    IsNullOrEmpty(this string str){
            return string.IsNullOrEmpty(str);  
        } 

        public static string FormatStr(this string formatString, params object[] args) {
            return string.Format(formatString, args);
        }
        /// <summary>
        /// Formats each string into formatStr as argument {0}: "[{0}]" over "a" and "b" yields
        /// "[a]" and "[b]".
        /// </summary>
        public static IEnumerable<string> FormatStr(this IEnumerable<String> source, string formatStr) {
            return source.Select<string, string>(str => formatStr.FormatStr(str));
        }
        /// <summary>
        /// Same formatting, with the given provider, such as a culture, applied.
        /// </summary>
        public static string FormatStr(this string formatString, IFormatProvider format, params object[] args) {
            return string.Format(format, formatString, args);
        }      
    }
}

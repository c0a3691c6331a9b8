/*
 * Extension methods over MiniJSON that encode a Hashtable or string dictionary as JSON and decode
 * a JSON string into an ArrayList or Hashtable.
 */
using XUPorterJSON;
using System.Collections;
using System.Collections.Generic;

namespace XUPorterJSON {
    public static class MiniJsonExtensions
    {
        public static string toJson(this Hashtable obj)
        {
            return MiniJSON.jsonEncode(obj);
        }

        public static string toJson(this Dictionary<string, string> obj)
        {
            return MiniJSON.jsonEncode(obj);
        }

        public static ArrayList arrayListFromJson(this string json)
        {
            // The as cast gives null when the decoded top-level value is not an array, including
            // when decoding itself yields null.
            return MiniJSON.jsonDecode(json) as ArrayList;
        }

        public static Hashtable hashtableFromJson(this string json)
        {
            // The result is null unless the top-level JSON value decodes to a Hashtable, that is,
            // an object.
            return MiniJSON.jsonDecode(json) as Hashtable;
        }
    }
}

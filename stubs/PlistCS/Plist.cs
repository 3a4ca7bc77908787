// Stand-in for the PlistCS property-list reader/writer: the file work is handed on to the plist-cil
// package, and its NSObject tree is turned into plain .NET objects and back
// (Dictionary<string, object>, List<object>, string, int/long, double, bool, DateTime, byte[]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Claunia.PropertyList;

namespace PlistCS
{
    public static class Plist
    {
        // Reads a plist file (XML, binary or ASCII) into plain .NET objects.
        public static object readPlist(string path)
        {
            return ToPlain(PropertyListParser.Parse(new FileInfo(path)));
        }

        // Writes plain .NET objects to path as an XML plist, replacing any file there.
        public static void writeXml(object value, string path)
        {
            PropertyListParser.SaveAsXml(ToNS(value), new FileInfo(path));
        }

        private static object ToPlain(NSObject o)
        {
            if (o is NSDictionary)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (KeyValuePair<string, NSObject> item in (NSDictionary)o)
                    dict[item.Key] = ToPlain(item.Value);
                return dict;
            }
            if (o is NSArray)
            {
                List<object> list = new List<object>();
                foreach (NSObject item in (NSArray)o)
                    list.Add(ToPlain(item));
                return list;
            }
            if (o is NSNumber)
            {
                NSNumber n = (NSNumber)o;
                if (n.isBoolean())
                    return n.ToBool();
                if (n.isInteger())
                {
                    long l = n.ToLong();
                    if (l >= int.MinValue && l <= int.MaxValue)
                        return (int)l;
                    return l;
                }
                return n.ToDouble();
            }
            if (o is NSString)
                return ((NSString)o).Content;
            if (o is NSDate)
                return ((NSDate)o).Date;
            if (o is NSData)
                return ((NSData)o).Bytes;
            return o.ToObject();
        }

        private static NSObject ToNS(object value)
        {
            if (value is NSObject)
                return (NSObject)value;
            if (value is string)
                return new NSString((string)value);
            if (value is bool)
                return new NSNumber((bool)value);
            if (value is int || value is long || value is short || value is byte || value is sbyte
                || value is ushort || value is uint)
                return new NSNumber(Convert.ToInt64(value));
            if (value is float || value is double || value is decimal)
                return new NSNumber(Convert.ToDouble(value));
            if (value is DateTime)
                return new NSDate((DateTime)value);
            if (value is byte[])
                return new NSData((byte[])value);
            if (value is IDictionary)
            {
                NSDictionary dict = new NSDictionary();
                foreach (DictionaryEntry item in (IDictionary)value)
                    dict.Add(item.Key.ToString(), ToNS(item.Value));
                return dict;
            }
            if (value is IEnumerable)
            {
                NSArray array = new NSArray(0);
                foreach (object item in (IEnumerable)value)
                    array.Add(ToNS(item));
                return array;
            }
            throw new ArgumentException("Plist cannot hold a value of type "
                + (value == null ? "null" : value.GetType().FullName));
        }
    }
}

/*
 * Maps bundle paths to hash and size, and round-trips the map through a JSON array of path, size
 * and hash objects: ToJson writes the text that Serialize reads back.
 */
using System.Collections.Generic;
using LitJson;
public class AssetsBundleManifest
{
    public Dictionary<string, BundleInfo> ResHashValues = new Dictionary<string, BundleInfo> ();
    public class BundleInfo
    {
        public string hash;
        public long size;
        public BundleInfo (string _hash, long _size)
        {
            hash = _hash;
            size = _size;
        }
    }
    public string ToJson ()
    {
        string json = "[";
        if (ResHashValues.Count > 0) {
            foreach (var pair in ResHashValues) {
                json += ("{\"path\":\"" + pair.Key + "\",");
                json += ("\"size\":\"" + pair.Value.size + "\",");
                json += ("\"hash\":\"" + pair.Value.hash + "\"},");
            }
            // Drops the comma after the last object; an empty map skips this step and yields "[]".
            json = json.Remove (json.Length - 1);
        }
        json += "]";
        return json;
    }
    public void Serialize (string json)
    {
        ResHashValues.Clear ();
        JsonData jd = JsonMapper.ToObject (json);
        for (int i = 0; i < jd.Count; i++) {
            // ToJson writes size as a quoted string, so it is parsed back with long.Parse; a
            // repeated path makes Add throw.
            ResHashValues.Add (jd [i] ["path"].ToString (), new BundleInfo (jd [i] ["hash"].ToString (), long.Parse (jd [i] ["size"].ToString ())));
        }
    }
}

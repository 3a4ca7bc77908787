// The framework's reader of a settings asset: one shared asset of type TAsset, made with its
// defaults on first read. A test (or the start) may replace it or change its values.
namespace TORVILOR
{
    public class IScriptableObjectReader<TReader, TAsset> where TAsset : class, new()
    {
        private static TAsset sAsset;

        public static TAsset ScriptableObject
        {
            get
            {
                if (sAsset == null)
                {
                    sAsset = new TAsset();
                }
                return sAsset;
            }
            set
            {
                sAsset = value;
            }
        }
    }
}

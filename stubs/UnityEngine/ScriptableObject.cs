// Stand-in for Unity's ScriptableObject: a data asset.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var asset = new T();
            FillSerialized(asset, 0);
            asset.name = typeof(T).Name;
            return asset;
        }
    }
}

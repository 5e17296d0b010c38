// Stand-in for Unity's Header attribute (editor only).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

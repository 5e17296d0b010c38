// Stand-in for Unity's HideInInspector attribute (editor only).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }
}

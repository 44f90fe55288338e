// Stand-in for UnityEngine.RequireComponent (Unity is not available here): a marker; the host
// adds the component itself.
using System;

namespace UnityEngine
{
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}

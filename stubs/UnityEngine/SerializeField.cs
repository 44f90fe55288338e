// Stand-in for UnityEngine.SerializeField (Unity is not available here): the host sets the
// fields it marks, as a scene load does.
using System;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }
}

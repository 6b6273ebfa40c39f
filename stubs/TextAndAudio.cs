// Stand-in for TextMeshPro's text and for the Unity engine's audio namespace, which the scripts name.
namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Unused by the scripts; it only lets "using UnityEngine.Audio" resolve.</summary>
    public class AudioMixer : Object
    {
    }
}

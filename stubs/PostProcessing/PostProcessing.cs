// Plain stand-in for Unity's Post Processing Stack v1: the behaviour and the profile it holds.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : Object { }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}

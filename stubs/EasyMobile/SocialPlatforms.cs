// Stand-in for Unity's UnityEngine.SocialPlatforms.IScore (the Social API is not rebuilt): the score value only.
namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        long value { get; }
    }
}

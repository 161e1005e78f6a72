// Stand-in for Easy Mobile's turn-based, permission and media types (those services are not rebuilt): empty types,
// present only because the interfaces that src/EasyMobile/Enums.cs declares name them.
namespace EasyMobile
{
    public class TurnBasedMatch
    {
    }

    public class MatchRequest
    {
    }

    public class Invitation
    {
    }

    public class Participant
    {
    }

    public class MatchOutcome
    {
    }

    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch, bool playerWantsToQuit);

    public class AndroidPermission
    {
    }

    public class iOSInfoPlistItem
    {
    }

    public class MediaResult
    {
    }
}

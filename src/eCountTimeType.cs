/// <summary>
/// Numbers countdown kinds from E_NONE at 0 to E_MAX at 3, which is one past E_RecommendBtn.
/// </summary>
public enum eCountTimeType : byte
{
    E_NONE,
    E_OwnFriend,
    E_RecommendBtn,
    E_MAX,
}

/// <summary>
/// The opponent's flag, animated as the player's.
/// </summary>
public class FlagAnimatorOpponent : FlagAnimator {
}

/// <summary>
/// Declares an internal class with no members, so it holds no state.
/// </summary>
internal class EmptyType
{
}

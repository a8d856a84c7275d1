// Stand-in for LitJson: the delegate a caller registers to turn a JSON value of one type into a member of another type.
namespace LitJson
{
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}

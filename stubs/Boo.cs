// Stand-in for Boo.Lang.Runtime (the Boo language runtime): only what highScore.cs calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Numbers are equal by value, whatever their types; anything else as object.Equals.
        public static bool EqualityOperator(object left, object right) =>
            IsNumber(left) && IsNumber(right) ? Convert.ToDouble(left) == Convert.ToDouble(right) : Equals(left, right);

        static bool IsNumber(object value) => value is sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal;
    }
}

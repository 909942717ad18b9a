// Stand-in for UnityScript.Lang (Unity's JavaScript runtime library): only what highScore.cs calls.
using System.Collections;

namespace UnityScript.Lang
{
    // A growable list of any values, sorted by their natural order.
    public class Array : ArrayList
    {
        public int length => Count;
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();
    }
}

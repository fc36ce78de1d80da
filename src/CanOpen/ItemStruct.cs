/*
 * Pairs a name with an untyped value; ToString returns just the name.
 */
namespace CanOpen
{
    using System.Runtime.CompilerServices;

    public struct ItemStruct
    {
        public string Name;
        public object Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.Name;
        }
    }
}

/*
 * Pairs a pfuid string with an fbappuid string in one value.
 */
namespace Gallerex.GALLANO {
    public struct FBUsers
    {
        public string pfuid;
        public string fbappuid;
    }
}

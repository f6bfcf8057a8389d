/*
 * Enumerates four environment types, SAND through PRODUCTION, with default ordinal values.
 */
namespace Gallerex.GALLANO {
    public enum ENV_TYPE
    {
        SAND,
        TRIAL,
        EXPO,
        PRODUCTION
    }
}

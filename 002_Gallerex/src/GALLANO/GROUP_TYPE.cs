/*
 * Three group kinds; ProductGroupDTO maps server codes 0, 1 and 2 onto them.
 */
namespace Gallerex.GALLANO {
    public enum GROUP_TYPE
    {
        DEFAULT,
        TARGET_TIME,
        PERIOD
    }
}

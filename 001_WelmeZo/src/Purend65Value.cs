/*
 * NOT_DEFINED comes first, so it is the enum's default zero value, ahead of five named options.
 */
namespace WelmeZo;

public enum Purend65Value
{
    NOT_DEFINED,
    LEASING,
    IMPORT,
    ORDERING_SERVICE_ON_ITS_OWN_BEHALF,
    WARRANTY_RETENTION,
    OTHER_REASON
}

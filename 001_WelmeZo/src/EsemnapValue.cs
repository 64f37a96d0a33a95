/*
 * Two options; FelszallBuilder.WithEsemnap writes them as "B" or "N".
 */
namespace WelmeZo;

public enum EsemnapValue
{
    B,
    N
}

/*
 * Lists three theme modes; Auto, the first, is the enum's default value.
 */
namespace Telvonex.Axiom.Components.Theme;

public enum ThemeMode
{
    Auto,
    Light,
    Dark
}

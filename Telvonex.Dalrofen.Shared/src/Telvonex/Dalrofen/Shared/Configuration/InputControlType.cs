/*
 * Lower-case names of six form control kinds, kept as constants so one spelling is used
 * everywhere.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public static class InputControlType
{
    public const string Text = "text";
    public const string Number = "number";
    public const string Dropdown = "dropdown";
    public const string DatePicker = "datepicker";
    public const string TextArea = "textarea";
    public const string Toggle = "toggle";
}

/*
 * The code of each comm board key for a simulated key press: the first of that key's button
 * states in EPortiaButtons, to which the caller adds the press length.
 */
namespace ProtocolManager
{
    public enum EPortiaButtonCodes
    {
        PORTIA_BUTTON_LCD_KEY = (int)XProtocol.EPortiaButtons.BUTTONS_STATE__LCD_DISPLAY__FIRST,
        PORTIA_BUTTON_ENTER_KEY = (int)XProtocol.EPortiaButtons.BUTTONS_STATE__ENTER__FIRST,
        PORTIA_BUTTON_DOWN_KEY = (int)XProtocol.EPortiaButtons.BUTTONS_STATE__DOWN__FIRST,
        PORTIA_BUTTON_UP_KEY = (int)XProtocol.EPortiaButtons.BUTTONS_STATE__UP__FIRST,
        PORTIA_BUTTON_ESC_KEY = (int)XProtocol.EPortiaButtons.BUTTONS_STATE__ESC__FIRST,
    }
}

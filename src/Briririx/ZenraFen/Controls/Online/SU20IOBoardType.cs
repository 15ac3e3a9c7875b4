namespace Briririx.ZenraFen.Controls.Online
{
    /// <summary>
    /// The IO board types of the TBIO's IO_BOARD_INFO.BOARD_TYPE as the IO board controls tell them
    /// apart: the FF420 board (2, the supported board of IOBoardTypeEnum) and the external cabinet
    /// board, which has no inputs, on/off controllers, onboard sensors, logic blocks, relays or
    /// buzzer of its own (its number, 3, is chosen here: no file gives it).
    /// </summary>
    public enum SU20IOBoardType
    {
        TBIO_FF420 = 2,
        TBIO_CAB_EXTERNAL = 3
    }
}

/*
 * Video power states as unsigned values, from on (1) to off (4).
 */
namespace HandNotes
{
    public enum VideoPowerState:uint
    {
        VideoPowerOn = 1 ,
        VideoPowerStandBy = 2 ,
        VideoPowerSuspend = 3 ,
        VideoPowerOff = 4 
    }
}

public enum PauseDataType
{
    /// <summary>
    /// Values run from 0 to 7 in declaration order; inserting shifts later members.
    /// </summary>
    SHOOTATTEMPTS , //shooting attempts
    FIELDGOALS , //field goals
    THREEPOINTS , //three pointers
    SLAMDUNKS , //slam dunks
    PASSES , //passes
    STEALS , //steals
    BLOCKS , //blocks
    REBOUNDS //rebounds
}

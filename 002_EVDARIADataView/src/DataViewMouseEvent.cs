namespace EVDARIA.DataView
{
    // View event types
    public enum DataViewMouseEvent
    {
        Down,
        Up,
        Move,
        /// <summary>
        /// Raised once a range shape has been completed, separate from the raw mouse up.
        /// </summary>
        RangeFinished
    }



}

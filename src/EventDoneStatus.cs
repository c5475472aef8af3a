namespace naichilab
{
    /// <summary>
    /// Whether an event was played and which of its two choices were taken.
    /// </summary>
    public class EventDoneStatus
    {
        public bool DoneEvent { get; set; }

        public bool DoneSelectionA { get; set; }

        public bool DoneSelectionB { get; set; }

        /// <summary>
        /// How many of the three are true, 0 to 3.
        /// </summary>
        public int CompleteValue
        {
            get { return (DoneEvent ? 1 : 0) + (DoneSelectionA ? 1 : 0) + (DoneSelectionB ? 1 : 0); }
        }
    }
}

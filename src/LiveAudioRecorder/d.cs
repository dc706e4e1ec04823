namespace LiveAudioRecorder
{
    /// <summary>
    /// A list item: the ComboBox shows Name and keeps Value.
    /// </summary>
    public class d<TValue, TName>
    {
        public d(TValue value, TName name)
        {
            Value = value;
            Name = name;
        }

        public TValue Value { get; private set; }
        public TName Name { get; private set; }
    }
}

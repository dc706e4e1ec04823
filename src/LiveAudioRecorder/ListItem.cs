namespace LiveAudioRecorder
{
    /// <summary>
    /// A list item: the ComboBox shows Name and keeps Value.
    /// </summary>
    public class ListItem<TValue, TName>
    {
        public ListItem(TValue value, TName name)
        {
            Value = value;
            Name = name;
        }

        public TValue Value { get; private set; }
        public TName Name { get; private set; }
    }
}

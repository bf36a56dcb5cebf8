namespace Elvotra.listbox
{
    /// <summary>
    /// A row of a SmoothListbox. The list tells each row its 0-based position after every
    /// layout, and whether it is selected.
    /// </summary>
    public interface IExtendedListItem
    {
        void SelectedChanged(bool isSelected);
        void PositionChanged(int index);
    }
}

/*
 * Read-only view of one custom value: id, group, label and value.
 */
namespace PfdctCore
{
    public interface IPfdctCustomValue
    {

        string Id { get; }
        string Group { get; }
        string Label { get; }
        object Value { get; }

    }

}

/*
 * Choices for the default search location; NoSelection is zero, the enum's default value.
 */
namespace App3.Interfaces
{
    public enum DefaultLocationChoice
    {
        NoSelection = 0,
        CurrentLocation = 1,
        ProfileZip = 2,
        OtherZip = 3,
        AskEveryTime = 4,
    }
}

/// <summary>
/// Item categories numbered 0 to 5, from Character to SGun.
/// </summary>
public enum ItemTypes
{
    Character = 0,
    Mask = 1,
    Gun = 2,
    Attachment = 3,
    Equipment = 4,
    SGun = 5,
}

/// <summary>
/// Element type codes that SelriLia switches on, as int constants: the values that
/// RALVOVODitaElemTypeGetter.GetDitaElementType gives to an image or poster and to a media source or
/// an object with data.
/// </summary>
public class EDitaElementType
{
    public const int IMAGE = RALVOVODitaElemTypeGetter.IMAGE_TYPE;

    public const int OBJECT = RALVOVODitaElemTypeGetter.MEDIA_SRC_TYPE;
}

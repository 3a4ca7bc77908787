/// <summary>
/// Title video page: the scene that ApplicationScene and MainPage load as "TitleVideo"; PBase
/// handles its back key.
/// </summary>
public class TitleVideo : PBase
{
    protected override PageNumber GetPageNum()
    {
        return PageNumber.TitleVideo;
    }
}

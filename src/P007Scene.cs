/// <summary>
/// The race page (P007).
/// </summary>
public class P007Scene : PMiniGame
{
    protected override PageNumber GetPageNum()
    {
        return PageNumber.P007;
    }
}

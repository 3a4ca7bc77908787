// The princess (role 1001): PrinceRole's sibling with the princess's dress-up slots, which are
// the princess Types of DressupTemplate and the "1001:" entries of DefaultDressupTemplate.
// DressupRole does the dressing; P001Role and P004Role build on this.
public class PrincessRole : DressupRole<PrincessRole.E_DressUpType>
{
    /// <summary>
    /// 换装类型
    /// </summary>
    public new enum E_DressUpType
    {
        Skin = 1,
        Brow,
        Eyes,
        Eyelash,
        Eyeline,
        Eyeshadow,
        Blusher,
        Lipstick,
        Lipgloss,
        Facepaint,
        Makeup,
        Hair,
        Earring,
        Necklace,
        Dress,
        Bracelets,
        Glove,
        Shoes,
        Crown,
    }

    protected override void SuperAwake()
    {
        mRoleKey = "1001";
        base.SuperAwake();
    }
}

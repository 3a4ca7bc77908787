// The horse (role "horse"): PrinceRole's sibling with the horse's dress-up slots, which are the
// horse Types of DressupTemplate and the "horse:" entries of DefaultDressupTemplate.
// DressupRole does the dressing; P002Horse and P004Horse build on this.
public class HorseRole : DressupRole<HorseRole.E_DressUpType>
{
    /// <summary>
    /// 换装类型
    /// </summary>
    public new enum E_DressUpType
    {
        HorseSkin = 1,
        HorseEyes,
        Horsetail,
        Mane,
        Head,
        Leg,
        Tattoo,
        HorseCoat,
    }

    protected override void SuperAwake()
    {
        mRoleKey = "horse";
        base.SuperAwake();
    }
}

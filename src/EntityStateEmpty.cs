/// <summary>
/// State with no behaviour of its own that only reports its type as EMPTY.
/// </summary>
public class EntityStateEmpty : EntityStateBase {
    public EntityStateEmpty(EntityBase aEntityBase, string aName) : base(aEntityBase, aName) {
    }

    public override Type stateType {
        get {
            return Type.EMPTY;
        }
    }
}

/// <summary>
/// The save component under the name the other builds' paths fetch from the object tagged
/// DataPersistence; it is DataPersistence itself.
/// </summary>
public class HASData : DataPersistence {
}

/// <summary>
/// Marks a cityship slot as taken when a part is built on it and free again when the part is lost.
/// </summary>
public class CityshipObserver : Observer
{
    public override void OnNotify(SubjectEvent subEvent)
    {
        if (subEvent is CityshipUnitCreated)
        {
            (subEvent as CityshipUnitCreated).Part.GetComponentInParent<BuildablePart>().HasBuilding = true;
        }
        else if (subEvent is CityshipUnitDestroyed)
        {
            (subEvent as CityshipUnitDestroyed).BuildablePart.HasBuilding = false;
        }
    }
}

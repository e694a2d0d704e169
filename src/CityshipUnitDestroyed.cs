/// <summary>
/// A cityship part was destroyed; BuildablePart is the slot it stood on.
/// </summary>
public class CityshipUnitDestroyed : SubjectEvent {
    public CityshipUnitDestroyed(Unit cityship, Unit part, BuildablePart buildablePart) {
        this.Cityship = cityship;
        this.Part = part;
        this.BuildablePart = buildablePart;
    }

    public Unit Cityship {
        get;
        private set;
    }

    public Unit Part {
        get;
        private set;
    }

    public BuildablePart BuildablePart {
        get;
        private set;
    }
}

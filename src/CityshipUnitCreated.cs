/// <summary>
/// A part (DOCK, WEAPON, ENGINE or TOWER) was built on the cityship.
/// </summary>
public class CityshipUnitCreated : SubjectEvent {
    public CityshipUnitCreated(Unit cityship, Unit part) {
        this.Cityship = cityship;
        this.Part = part;
    }

    public Unit Cityship {
        get;
        private set;
    }

    public Unit Part {
        get;
        private set;
    }
}

using UnityEngine;

/// <summary>
/// The serialized type and display name of a unit.
/// </summary>
public class UnitInfo : MonoBehaviour
{
    [SerializeField]
    private UnitType _type;
    [SerializeField]
    private string _name;

    public UnitType Type
    {
        get { return this._type; }
    }

    public string Name
    {
        get { return this._name; }
    }
}

/// <summary>
/// Serializable holder for a pet's name, lv, timelvup and hungry values.
/// </summary>
[System.Serializable]
public class AnimalMature {
	public string name;
	public int lv;
	public int timelvup;
	public int hungry;
}

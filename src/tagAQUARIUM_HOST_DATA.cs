/// <summary>
/// The host's tank as the tank replies carry it: background, shell money, experience, popularity,
/// then the level, the fish capacity, the fish in the tank, the fish in the depot and the light.
/// A class, so the background is allocated on new and the parsers fill it in place.
/// </summary>
public class tagAQUARIUM_HOST_DATA
{
	public tagAQUARIUM_BACKGROUND_SETTING tBackground = new tagAQUARIUM_BACKGROUND_SETTING();

	public int iShellMoney;

	public uint uiExperience;

	public uint uiPopularity;

	public byte ucLevel;

	public byte ucMaxCapacity;

	public byte ucAquariumCapacity;

	public byte ucStockroomCapacity;

	public byte ucLight;
}

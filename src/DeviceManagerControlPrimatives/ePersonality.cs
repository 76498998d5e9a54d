namespace DeviceManagerControlPrimatives
{
	/// <summary>
	/// Represents the ePersonality enumeration
	/// </summary>
	public enum ePersonality
	{
        /// <summary>
        /// CDM is 0, so an unassigned ePersonality defaults to CDM.
        /// </summary>
        EDM=1,
        CDM=0,
	}
}

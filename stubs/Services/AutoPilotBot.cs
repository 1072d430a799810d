// Stands in for the QA auto-pilot, which plays the machines unattended; with the screenshooter on, it
// takes a screenshot each time the machines are laid out. It keeps the switch and the shots taken.
public static class AutoPilotBot
{
	public static bool enableScreenshooter;
	public static int screenshotsTaken;

	public static void OnMachinesRepositioned()
	{
		if (enableScreenshooter) screenshotsTaken++;
	}
}

/*
 * Button handlers that show or hide the main upgrade panel and switch between the base, turret and
 * planet sub-panels.
 */
using UnityEngine;

public class UpgradesPanelScript : MonoBehaviour
{

    public GameObject MainPanel;
    public GameObject BasePanel;
    public GameObject TurretPanel;
    public GameObject PlanetPanel;


    public void OpenUpgradePanel()
    {
        MainPanel.SetActive(true);
    }

    public void CloseUpgradePanel()
    {
        MainPanel.SetActive(false);
    }

    /// <summary>
    /// Each `Open` method for a sub-panel leaves only its own panel active. `MainPanel` visibility
    /// is handled separately by the open and close methods for the upgrade panel.
    /// </summary>
    public void OpenBasePanel()
    {
        BasePanel.SetActive(true);
        TurretPanel.SetActive(false);
        PlanetPanel.SetActive(false);
    }

    public void OpenTurretPanel()
    {
        BasePanel.SetActive(false);
        TurretPanel.SetActive(true);
        PlanetPanel.SetActive(false);
    }

    public void OpenPlanetPanel()
    {
        BasePanel.SetActive(false);
        TurretPanel.SetActive(false);
        PlanetPanel.SetActive(true);
    }
}

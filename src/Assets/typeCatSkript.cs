/*
 * Menu handler that closes the unit-type panel and shows the main button panel again.
 */
using UnityEngine;

public class typeCatSkript : MonoBehaviour
{
    public GameObject panelButtons;
    public GameObject panelTypeCat;

    public void Exit()
    {
        panelButtons.SetActive(true);
        panelTypeCat.SetActive(false);
    }
}

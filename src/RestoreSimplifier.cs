/*
 * Wires the attached Button so each click asks the ConsoliAds purchase handler to restore
 * purchases.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RestoreSimplifier : MonoBehaviour {

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Debug.Log(" UHD Trying to restore ");
            ConsoliAds.Instance.m_purchaseHandler.Restore();

        });
    }
}

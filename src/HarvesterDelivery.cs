/*
 * Unloads harvested grain into the trailer. Entering a Trailer-tagged trigger with product opens
 * both pipe animations, shows the trailer's rice objects and starts DelayDeliver. DelayDeliver
 * drains a float copy of the load at four units per second of game time while keyActive holds.
 * Leaving the trailer clears keyActive, so the coroutine banks only the part already poured and
 * stops.
 */
using System.Collections;
using UnityEngine;

public class HarvesterDelivery : MonoBehaviour {

    public int countProduct;
    public int countProductDilivered;

    [SerializeField]
    private GameObject particleProduct;

    [SerializeField]
    private HarvestCarControls m_harvestControl;
    [SerializeField]
    private Animator anim_TurnHarvest;
    [SerializeField]
    private Animator anim_PipeHarvest;
    [SerializeField]
    private Animator anim_PipeHarvest2;
    [SerializeField]
    private Trailer m_trailer;
    private bool keyActive;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Trailer")
        {
            DeliverProduct();
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Trailer" && countProduct > 0)
        {
            ClosePipeHarvest();
        }
    }

    public void DeliverProduct()
    {
        if (countProduct > 0)
        {
            anim_PipeHarvest.SetTrigger("start");
            anim_PipeHarvest2.SetTrigger("start");
            m_trailer.riceOnTrailer.SetActive(true);
            m_trailer.riceOnTrailer2.SetActive(true);
            keyActive = true;
            StartCoroutine(DelayDeliver());
        }
    }

    public void ClosePipeHarvest()
    {
        anim_PipeHarvest.SetTrigger("close");
        anim_PipeHarvest2.SetTrigger("close");
        keyActive = false;
    }

    IEnumerator DelayDeliver()
    {
        // A float copy lets fractional progress build up each fixed step while countProduct stays
        // whole until the load is settled.
        float count = countProduct;
        while (count > 0)
        {
            if (keyActive)
            {
                count -= Time.deltaTime * 4;
            }
            else
            {
                // Partial unload: with 10 loaded and count down to 4.4, rounding leaves 4, so 6
                // move to the trailer, the harvester's count drops by 6 and the UI shows 4.
                countProductDilivered = countProduct - (int)Mathf.Round(count);
                countProduct -= countProductDilivered;
                m_harvestControl.countProduct -= countProductDilivered;
                UIManager.GetInstance().SetTxtCountWheat(countProduct);
                m_trailer.countRice += countProductDilivered;
                // Breaking out with count still above zero also skips the full-unload block below.
                break;
            }

            yield return new WaitForFixedUpdate();
        }

        // After a full unload the rest of the load is added to the trailer's, and every counter and
        // the UI reset to zero.
        if (count <= 0)
        {
            m_trailer.countRice += countProduct;
            countProduct = 0;
            m_harvestControl.countProduct = 0;
            UIManager.GetInstance().SetTxtCountWheat(0);
            ClosePipeHarvest();
        }
    }

    public void SetCountProduct(int value)
    {
        countProduct = value;
    }
}

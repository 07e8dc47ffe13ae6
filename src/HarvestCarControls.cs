/*
 * Tracks what the harvester gathers and drives its effects. Each entry into a Wheat-tagged trigger
 * adds one to countProduct, copies the count to HarvesterDelivery and the UI, and extends the
 * trash effect timer that Update counts down. Trailer contact plays the unload pipe animation. The
 * public methods fire the animators' start and close triggers or toggle the effect objects.
 */
using UnityEngine;

public class HarvestCarControls : MonoBehaviour
{
    public int countProduct = 0;

    [SerializeField]
    private Animator anim_PipeHarvest;
    [SerializeField]
    private PipeHarvest pepeHarvestControl;
    [SerializeField]
    private Animator anim_TurnHarvest;

    [SerializeField]
    private GameObject productEffect;
    [SerializeField]
    private GameObject trashEffect;

    [SerializeField]
    private ParticleSystem par_TrashEffect;

    [SerializeField]
    private HarvesterDelivery m_HarvesterDeliver;

    private float timeTrash;

    private void Update()
    {
       
        // Time spent in wheat adds up: three wheat entries in quick succession give about 2.1
        // seconds of trash effect, which hides once the timer reaches zero or below.
        if (timeTrash > 0)
        {
            trashEffect.SetActive(true);
            timeTrash -= Time.deltaTime;
            Debug.Log(timeTrash);
        }
        else
        {
            trashEffect.SetActive(false);
        }
    }

    public void DeliverProduct()
    {
        if (countProduct > 0)
        {
            anim_PipeHarvest.SetTrigger("start");
            countProduct -= (int)Time.deltaTime * 4;
        }
    }

    public void ClosePipeHarvest()
    {
        anim_PipeHarvest.SetTrigger("close");
    }

    public void CollectProduct()
    {
        anim_TurnHarvest.SetTrigger("start");
    }

    public void CloseCollectProduct()
    {
        anim_TurnHarvest.SetTrigger("close");
    }

    public void ShowTrash()
    {
        trashEffect.SetActive(true);
    }

    public void CloseTrash()
    {
        trashEffect.SetActive(false);
    }

    public void ShowProductEffect()
    {
        productEffect.SetActive(true);
    }

    public void CloseProductEffect()
    {
        productEffect.SetActive(false);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Trailer")
        {
            DeliverProduct();
        }

        if (col.gameObject.tag == "Wheat")
        {
            timeTrash += 0.7f;
            countProduct++;
            m_HarvesterDeliver.SetCountProduct(countProduct);
            UIManager.GetInstance().SetTxtCountWheat(countProduct);
        }
    }

    private void OnTriggerExit(Collider col)
    {

        // The pipe is closed on leaving the trailer only while product remains.
        if (col.gameObject.tag == "Trailer" && countProduct > 0)
        {
            ClosePipeHarvest();
        }
    }
}

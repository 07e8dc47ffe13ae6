/*
 * Places icons on a UI minimap for a target, a harvest truck, four trailers and a checkpoint.
 * Start caches the map mesh's world-space footprint (bounds x and z) and the minimap rect size, so
 * it must run before Update divides by them. Each frame, Update maps every tracked Transform's
 * world x/z into a local 2D position inside the minimap. Trailer icons follow their world objects'
 * active state. The checkpoint icon is driven by the public keyCheck flag and the Transform passed
 * to SetCheck.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoadMap : MonoBehaviour
{

    [SerializeField] private MeshRenderer meshMap;
    [SerializeField] private Image imageTarget;
    [SerializeField] private Image imageHarvest;
    [SerializeField] private Image imageTrailerPlow;
    [SerializeField] private Image imageTrailerSowing;
    [SerializeField] private Image imageTrailerWater;
    [SerializeField] private Image imageTrailer;
    [SerializeField] private Image imageCheck;
    /// <summary>
    /// Its sizeDelta gives the pixel size that world coordinates are stretched over.
    /// </summary>
    [SerializeField] private RectTransform miniMap;
    [SerializeField] private Transform m_tarGet;
    [SerializeField] private Transform m_HarvestTruck;
    [SerializeField] private Transform m_TrailerPlow;
    [SerializeField] private Transform m_TrailerSowing;
    [SerializeField] private Transform m_TrailerWater;
    [SerializeField] private Transform m_Trailer;
    [SerializeField] private Transform m_Check;
    /// <summary>
    /// Multiplies the spread of icons; above 1 icons can land outside the minimap rect, and at 0
    /// every icon sits at the lower-left corner (-halfWidth, -halfHeight).
    /// </summary>
    [Range(0f, 5f)][SerializeField] private float m_MinimapScale = 1;
    private float miniMapWidth;   // Values to store the minimap's width and height
    private float miniMapHeight;  // This will be determined on Start from the minimap's size
    private float halfMiniMapWidth;  // Half of the width and height
    private float halfMiniMapHeight;

    private float scaleOffsetX; // Values to use when scaling the Minimap
    private float scaleOffsetY;
    private float realMapHeight;
    private float realMapWidth;
    private Vector3 pos2;

    public bool keyCheck;


    void Start()
    {
        // World-space renderer bounds; x and z are used because the ground lies in the XZ plane.
        realMapWidth = meshMap.bounds.size.x;
        realMapHeight = meshMap.bounds.size.z;
        miniMapWidth = miniMap.sizeDelta.x;
        miniMapHeight = miniMap.sizeDelta.y;
        halfMiniMapWidth = miniMapWidth / 2;
        halfMiniMapHeight = miniMapHeight / 2;
        // With width 100 and scale 1 this is 100. A world x of 0 then maps to -50 (left edge) and
        // a world x equal to realMapWidth maps to +50 (right edge).
        scaleOffsetX = miniMapWidth * m_MinimapScale;
        scaleOffsetY = miniMapHeight * m_MinimapScale;
    }

    // Update is called once per frame
    void Update()
    {
        // All three components are overwritten below, so the copied position only serves as a
        // starting vector. Worked case: realMapWidth 200, miniMapWidth 100, scale 1, world x 100
        // gives 100/200*100 - 50 = 0, the centre.
        Vector3 m_target = m_tarGet.transform.position;
        m_target.x = (m_tarGet.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
        m_target.y = (m_tarGet.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
        // Zero depth keeps the icon flat on the canvas plane.
        m_target.z = 0;
        imageTarget.transform.localPosition = m_target;
        // World yaw turns clockwise seen from above, while positive UI z rotation turns
        // counterclockwise, so the angle is negated to make the icon turn the same way as the
        // vehicle.
        imageTarget.transform.localEulerAngles = new Vector3(0, 0, -m_tarGet.eulerAngles.y);

        Vector3 m_Harvest = m_HarvestTruck.position;
        m_Harvest.x = (m_HarvestTruck.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
        m_Harvest.y = (m_HarvestTruck.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
        m_Harvest.z = 0;
        imageHarvest.transform.localPosition = m_Harvest;
        imageHarvest.transform.localEulerAngles = new Vector3(0, 0, -m_HarvestTruck.eulerAngles.y);

        // The icon mirrors the trailer's own activeSelf, so a hidden trailer also hides its
        // marker; trailer icons get position only, no rotation.
        if (m_TrailerPlow.gameObject.activeSelf)
        {
            imageTrailerPlow.gameObject.SetActive(true);
            Vector3 m_TrailerPlows = m_TrailerPlow.position;
            m_TrailerPlows.x = (m_TrailerPlow.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
            m_TrailerPlows.y = (m_TrailerPlow.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
            m_TrailerPlows.z = 0;
            imageTrailerPlow.transform.localPosition = m_TrailerPlows;
        }
        else
        {
            imageTrailerPlow.gameObject.SetActive(false);
        }


        if (m_TrailerSowing.gameObject.activeSelf)
        {
            imageTrailerSowing.gameObject.SetActive(true);
            Vector3 m_TrailerSowings = m_TrailerSowing.position;
            m_TrailerSowings.x = (m_TrailerSowing.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
            m_TrailerSowings.y = (m_TrailerSowing.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
            m_TrailerSowings.z = 0;
            imageTrailerSowing.transform.localPosition = m_TrailerSowings;
        }
        else
        {
            imageTrailerSowing.gameObject.SetActive(false);
        }

        if (m_TrailerWater.gameObject.activeSelf)
        {
            imageTrailerWater.gameObject.SetActive(true);
            Vector3 m_TrailerWaters = m_TrailerWater.position;
            m_TrailerWaters.x = (m_TrailerWater.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
            m_TrailerWaters.y = (m_TrailerWater.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
            m_TrailerWaters.z = 0;
            imageTrailerWater.transform.localPosition = m_TrailerWaters;
        }
        else
        {
            imageTrailerWater.gameObject.SetActive(false);
        }

        if (m_Trailer.gameObject.activeSelf)
        {
            imageTrailer.gameObject.SetActive(true);
            Vector3 m_Trailers = m_Trailer.position;
            m_Trailers.x = (m_Trailer.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
            m_Trailers.y = (m_Trailer.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
            m_Trailers.z = 0;
            imageTrailer.transform.localPosition = m_Trailers;
        }
        else
        {
            imageTrailer.gameObject.SetActive(false);
        }

        // m_Check must already be assigned, through the inspector or SetCheck, before keyCheck is
        // set true, because its position is read every frame.
        if (keyCheck)
        {
            // SetActive is only called when the state actually changes.
            if (!imageCheck.gameObject.activeSelf)
            {
                imageCheck.gameObject.SetActive(true);
            }
            Vector3 m_CheckPoint = m_Check.position;
            m_CheckPoint.x = (m_Check.position.x / realMapWidth * scaleOffsetX) - halfMiniMapWidth;
            m_CheckPoint.y = (m_Check.position.z / realMapHeight * scaleOffsetY) - halfMiniMapHeight;
            m_CheckPoint.z = 0;
            imageCheck.transform.localPosition = m_CheckPoint;
        }
        else
        {
            if (imageCheck.gameObject.activeSelf)
            {
                imageCheck.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Swaps the checkpoint the icon tracks; visibility still depends on keyCheck.
    /// </summary>
    public void SetCheck(Transform check)
    {
        m_Check = check;
    }
}

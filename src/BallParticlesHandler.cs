/*
 * Holds effect objects and materials that rings and boosters switch on through the object tagged
 * particles.
 */
using UnityEngine;

public class BallParticlesHandler : MonoBehaviour
{
    public GameObject BlackPArticle,PinkParticle,perfectPart,gemParticle,plusimg,minusimg,PerefectImg;

    public  static bool enableblack, enablepink;

    public Material Materialblack;
    public Material MatrialBlue;


}

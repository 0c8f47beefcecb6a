/*
 * Plays a duck-and-block animation, then runs a NavMeshAgent to cornerPoint, then crouches facing
 * the player. Start calls playDuckNblock, which replays the clip and schedules playRunAnim; that
 * sets isRun so Update keeps setting the destination. Within 0.5 units, Update stops the agent and
 * plays the crouch animations.
 */
using UnityEngine;

public class GeneralAssistantAI : MonoBehaviour {

    public AnimationClip duckAndBlock;
    public AnimationClip runAnim;
    public AnimationClip sitcrouch;
    public AnimationClip sitFearCrouch;
    public float loopCounter;
    public bool isRun;
    NavMeshAgent myAgent;
    public GameObject cornerPoint;
    public bool isOnce;
    public GameObject fpsPlayerGO;

    void Start() {
        playDuckNblock();
        myAgent = gameObject.GetComponent<NavMeshAgent>();
        // Indexing the Animation by the run clip's name slows that clip to 85% speed.
        GetComponent<Animation>()[runAnim.name].speed = 0.85f;
        fpsPlayerGO = GameObject.Find("!!!FPS Player");
    }
    void Update() {
        if (isRun == true) {
            myAgent.SetDestination(cornerPoint.transform.position);
        }
        // Until the invoked playSitFearCrouch sets isOnce, Update calls playSitNcrouch every
        // frame. Each call turns a fraction of deltaTime*6 toward the player and schedules another
        // fear-crouch.
        if (Vector3.Distance(transform.position, cornerPoint.transform.position) < 0.5f) {
            myAgent.Stop(true);
            if (isOnce == false) {
                playSitNcrouch();
            } else {
                playSitFearCrouch();
            }
        }
    }
    void playDuckNblock() {
        // With loopCounter at 0, the first call makes it 1, which is not above 1, so it recurses.
        // The second call makes it 2 and schedules playRunAnim after one clip length.
        loopCounter += 1f;
        GetComponent<Animation>().Play(duckAndBlock.name, PlayMode.StopAll);
        if (loopCounter > 1.0f) {
            Invoke("playRunAnim", duckAndBlock.length);
        } else {
            playDuckNblock();
        }
    }
    void playRunAnim() {
        isRun = true;
        GetComponent<Animation>().Play(runAnim.name, PlayMode.StopAll);
    }
    void playSitNcrouch() {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(fpsPlayerGO.transform.position - transform.position), Time.deltaTime * 6f);
        // Zeroing the x angle keeps the body upright while it faces the player.
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, transform.eulerAngles.z);
        GetComponent<Animation>().Play(sitcrouch.name, PlayMode.StopAll);
        Invoke("playSitFearCrouch", sitcrouch.length);
    }
    void playSitFearCrouch() {
        isOnce = true;
        GetComponent<Animation>().Play(sitFearCrouch.name, PlayMode.StopAll);
    }
}

/*
 * Wraps a scene object's Transform and legacy Animation behind virtual helpers for placing,
 * turning, facing, showing and animating it, so subclasses can override any of them. Awake caches
 * both components, and every other method reads those cached fields. Mirroring flips the x scale
 * to -1 and records the flip in isMirror. The two mirror methods use a 0.5 threshold on scale x,
 * so repeated calls change nothing.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour
{
    public bool isMirror;
    public Transform myTransform;
    public Animation myAnimation;
    public BaseObject()
    {
    }
    public void Awake()
    {
        // Every helper below reads these cached fields, so they depend on Awake having run before
        // they are called.
        myTransform = transform;
        myAnimation = animation;
    }

    /// <summary>
    /// A negative crossfade plays the clip at once with no blend. A fade as long as or longer than
    /// the clip is cut to length/1.5. For example, a 1.2 s clip with crossfade 2 blends over 0.8 s.
    /// </summary>
    public virtual void playAnimation(string name, float speed, float crossfade) {
        myAnimation[name].speed = speed;
        if (crossfade < 0) {
            myAnimation.Play(name);
        }else {
            if (crossfade >= myAnimation[name].length) {
                crossfade = myAnimation[name].length/1.5f;
            }
            myAnimation.CrossFade(name, crossfade);
        }
    }

    public virtual void LookAt(Vector3 pos) {

        myTransform.LookAt(pos);
    }
    public virtual void LookAtSmooth(Vector3 pos) {
        // The guard skips a zero look direction when pos is the current position. Lerping by
        // deltaTime*5 covers part of the remaining turn each frame, about 0.1 of it at 50 fps, so
        // the object eases toward the target instead of snapping.
        if (pos != myTransform.position) {
            Quaternion rotation = Quaternion.LookRotation((pos - myTransform.position));
            myTransform.rotation = Quaternion.Lerp(myTransform.rotation, rotation, Time.deltaTime * 5);
        }
    }

    public virtual void stopAnimation() {
        if (myAnimation.isPlaying) {
            myAnimation.Stop(); 
        }
    }

    public virtual bool IsPlayingAnimation(string name) {
        return myAnimation.IsPlaying(name);
    }
    public virtual bool IsPlayingAnimation() {
        return myAnimation.isPlaying;
    }

    public virtual void hide() {
        gameObject.SetActiveRecursively(false);
    }

    public virtual void show() {
        gameObject.SetActiveRecursively(true);
    }
    public virtual void setPosition(Vector3 pos) {
        myTransform.position = pos;
    }

    public virtual Vector3 getPosition() {
        return myTransform.position;
    }

    public virtual void setRotation(Quaternion rotation) {
        myTransform.rotation = rotation;
    }

    public virtual Quaternion getRotation() {
        return myTransform.rotation;
    }

    public virtual void setEulerAngles(Vector3 angle) {
        myTransform.eulerAngles = angle;
    }

    public virtual Vector3 getEulerAngles() {
        return myTransform.eulerAngles;
    }

    public virtual void setMirrorAnimation() {
        // A scale x below 0.5 counts as already mirrored. Otherwise the scale becomes (-1,1,1),
        // which replaces any earlier non-unit scale.
        if (myTransform.localScale.x < 0.5f) {
            return;
        }
        isMirror = true; 
        myTransform.localScale = new Vector3(-1,1,1);
    }
    public virtual void setNormalAnimation() {
        // An x above 0.5 counts as already normal. Otherwise the scale returns to (1,1,1).
        if (transform.localScale.x > 0.5f) {
            return;
        }
        isMirror = false;
        myTransform.localScale = Vector3.one;
    }
}

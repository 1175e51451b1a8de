/*
 * Drives the battle camera by moving the camera child of this rig while the rig itself stays at
 * its local origin. Start records the camera's starting x, y and local z, derives a look distance
 * and loads two shake clips. Each LateUpdate either eases the camera's z toward a followed
 * transform or, during live play, eases it toward the agent with the smallest z while aiming it
 * down the track toward the farthest agent of the player's team. Set cancels any follow and tweens
 * to one of four preset transforms, and RotateView applies drag input as a sideways shift and a
 * zoom.
 */
using UnityEngine;

    public class GameCamera : MonoBehaviour
    {
        /// <summary>
        /// Declared but not read by the code in this class; Set and Move use their own durations.
        /// </summary>
        const float MoveTime = 3.0f;

        public enum CameraPos
        {
            Standby,
            MyTeam,
            Run,
            OnAttack,
        }

        /// <summary>
        /// The camera under this rig that every method moves or rotates; Start dereferences it, so
        /// it must be assigned in the inspector.
        /// </summary>
        public Camera camera;

        [SerializeField] private Transform m_StandbyPos;
        [SerializeField] private Transform m_MyTeamPos;
        [SerializeField] private Transform m_RunPos;
        [SerializeField] private Transform m_OnAttackPos;
        /// <summary>
        /// Distance kept behind the lowest-z agent when the camera chases agents in LateUpdate.
        /// </summary>
        [SerializeField] private float m_FollowDistance = 4.0f;
        public bool isMoving = false;

        private Vector3 m_TargetPos;
        private Vector3 m_MoveVector;
        private float m_EndTime;

        /// <summary>
        /// When set by Follow, LateUpdate chases this transform instead of choosing an agent
        /// itself; Set clears it.
        /// </summary>
        private Transform m_FollowObject;
        private Vector3 m_OffsetToLookPoint = Vector3.zero;
        private float m_FollowSpeed = 0.0f;
        private float m_RotateSpeed = 0.0f;

        private CameraPos m_CurrentPos = CameraPos.Standby;

        private AgentUnity m_Follow;
        /// <summary>
        /// The camera's local z at Start; added to the rig's world z, it is the smallest z the
        /// agent chase may move the camera to.
        /// </summary>
        private float m_MinPosition;
        private Quaternion rot = Quaternion.identity;
        public bool doRotate = true;

        /// <summary>
        /// Starting x and y of the camera, and the z distance ahead of the camera that it looks
        /// toward by default.
        /// </summary>
        private float origX, origY, viewTarget;
        /// <summary>
        /// Number of frames in a row the aim has been more than 0.5 degrees off; it makes
        /// RotateToTarget turn faster the longer it lags.
        /// </summary>
        private long clampCount;

        void Start()
        {
            // Recorded before any movement, so these values describe the scene's starting framing.
            m_MinPosition = camera.transform.localPosition.z;
            camera.gameObject.AddComponent<ScaleParticleRenderer>();
            origX = camera.transform.position.x;
            origY = camera.transform.position.y;
            clampCount = 0;
            rot = camera.transform.rotation;

            // The forward vector is flattened and its z part removed below, leaving only its
            // sideways x part.
            Vector3 forward = camera.transform.forward;
            forward.y = 0;

            Vector3 o = camera.transform.position;
            // viewTarget is |x| over the length of that sideways part: a camera at x = 4 whose
            // flattened forward has x part 0.5 gets 8. A camera at x = 0 gets a fixed 8.
            if (o.x != 0.0f)
            {
                float scale = Vector3.Dot(forward, Vector3.forward);
                Vector3 proj = forward - (Vector3.forward * scale);
                viewTarget = Mathf.Abs(o.x / proj.magnitude);
            }
            else
            {
                viewTarget = 8;
            }

            // The shake clips are added only if the Animation component lacks them, so Shake can
            // play them by name.
            if (animation.GetClip("Ani_CameraShake_Attack_heavy") == null)
            {
                animation.AddClip((AnimationClip)Resources.Load("CameraShake/Ani_CameraShake_Attack_heavy"), "Ani_CameraShake_Attack_heavy");
            }
            if (animation.GetClip("Ani_CameraShake_Damage_normal") == null)
            {
                animation.AddClip((AnimationClip)Resources.Load("CameraShake/Ani_CameraShake_Damage_normal"), "Ani_CameraShake_Damage_normal");
            }
        }

        void LateUpdate()
        {
            // Follow mode: only z changes, easing 2 × deltaTime of the gap per frame toward 10
            // units in front of the followed object's z.
            if (m_FollowObject != null)
            {
                camera.transform.position = Vector3.Lerp(camera.transform.position, new Vector3(camera.transform.position.x,
                                                                                                camera.transform.position.y,
                                                                                                m_FollowObject.transform.position.z - 10.0f),
                                                                                                Time.deltaTime * 2f);
            }
            else
            {
                // The agent chase and aiming run only while no wave is starting, the game isn't
                // paused and the game hasn't ended; otherwise the camera just aims at its default
                // distance.
                if (MainGameUnity.instance.WaveIniting == false && MainGameUnity.instance.inPause == false && MainGameUnity.instance.game.gameEnd == false)
                {
                    // posZ starts at 999, so only agents below that z can be chosen. myPosZ starts
                    // at the default look point, so it rises only for player-team agents beyond
                    // it.
                    float posZ = 999;
                    float myPosZ = camera.transform.position.z + viewTarget;
                    AgentUnity agent = null;
                    foreach (var item in MainGameUnity.instance.agentDict)
                    {
                        // The agent with the smallest z is chosen from every team.
                        if (item.Value.transform.position.z < posZ)
                        {
                            posZ = item.Value.transform.position.z;
                            agent = item.Value;
                        }
                        if (item.Value.Agent.teamId == MainGameUnity.instance.game.myTeamID)
                        {
                            if (item.Value.transform.position.z > myPosZ)
                            {
                                myPosZ = item.Value.transform.position.z;
                            }
                        }
                    }
                    m_Follow = agent;
                    if (null != m_Follow)
                    {
                        // The camera trails that agent by m_FollowDistance but never goes below
                        // the m_MinPosition bound.
                        float z = m_Follow.transform.position.z - m_FollowDistance;
                        if (z < m_MinPosition + base.transform.position.z)
                        {
                            z = m_MinPosition + base.transform.position.z;
                        }
                        camera.transform.position = Vector3.Lerp(camera.transform.position, new Vector3(camera.transform.position.x,
                                                                                                    camera.transform.position.y,
                                                                                                    z),
                                                                                                    Time.deltaTime * 2f);
                    }
                    // The aim point moves forward to the farthest player-team agent only when that
                    // agent lies beyond the default look distance.
                    if (myPosZ > camera.transform.position.z + viewTarget)
                    {
                        RotateToTarget(myPosZ - camera.transform.position.z);
                    }
                    else
                    {
                        RotateToTarget(viewTarget);
                    }
                }
                else
                {
                    RotateToTarget(viewTarget);
                }
            }
        }

        /// <summary>
        /// Puts the rig back at its local origin and snaps the camera to the standby rotation
        /// before tweening it to the standby position. The rotation already matches, so only the
        /// position moves.
        /// </summary>
        public void Reset()
        {
            base.transform.localPosition = Vector3.zero;
            base.transform.localRotation = Quaternion.identity;
            camera.transform.rotation = m_StandbyPos.rotation;
            Set(CameraPos.Standby,false);
        }

        /// <summary>
        /// The previous tween and any follow target are cleared first, so a running move or a
        /// follow in LateUpdate cannot fight the new tween.
        /// </summary>
        public void Set(CameraPos pos, bool immediately)
        {
            iTween.Stop(camera.gameObject);
            Follow(null, Vector3.zero);
            base.transform.localPosition = Vector3.zero;
            base.transform.localRotation = Quaternion.identity;

            // Tweens take 0.5 s when leaving or entering OnAttack and 1 s otherwise.
            float dleayTime = 1.0f;
            if(m_CurrentPos == CameraPos.OnAttack)
            {
                dleayTime = 0.5f;
            }

            Transform trans = null;
            switch (pos)
            {
                case CameraPos.Standby:
                    trans = m_StandbyPos;
                    break;
                case CameraPos.MyTeam:
                    trans = m_MyTeamPos;
                    break;
                case CameraPos.Run:
                    trans = m_RunPos;
                    break;
                case CameraPos.OnAttack:
                    trans = m_OnAttackPos;
                    dleayTime = 0.5f;
                    break;
            }
            if (trans != null)
            {
                if (immediately)
                {
                    camera.transform.position = trans.position;
                    camera.transform.rotation = trans.rotation;
                }
                else
                {
                    // For a turn of more than 120 degrees the rotation snaps at once and only the
                    // position is tweened.
                    if (Quaternion.Angle(camera.transform.rotation, trans.rotation) > 120.0f)
                    {
                        camera.transform.rotation = trans.rotation;
                    }
                    else
                    {
                        iTween.RotateTo(camera.gameObject, iTween.Hash("rotation", trans.rotation.eulerAngles,
                                                               "easetype", iTween.EaseType.easeOutCubic,
                                                               "time", dleayTime));
                    }
                    iTween.MoveTo(camera.gameObject, iTween.Hash("position", trans.position,
                                                           "easetype", iTween.EaseType.easeOutCubic,
                                                           "time", dleayTime));
                }
                // The current position is recorded only when a transform was found, so an
                // unassigned slot leaves the camera and m_CurrentPos unchanged.
                m_CurrentPos = pos;
            }
        }

        /// <summary>
        /// Tweens by a relative offset from the camera's current position over 1 second.
        /// </summary>
        public void Move(Vector3 delta)
        {
            iTween.MoveTo(camera.gameObject, camera.transform.position + delta, 1f);
        }

        public void MoveTo(Vector3 position)
        {
            iTween.MoveTo(camera.gameObject, position, 1f);
        }

        /// <summary>
        /// A null transform ends follow mode, which is how Set releases it.
        /// </summary>
        public void Follow(Transform trans, Vector3 offset)
        {
            m_FollowObject = trans;
            m_OffsetToLookPoint = offset;
            m_FollowSpeed = 0f;
            m_RotateSpeed = 0f;
        }
        /// <summary>
        /// Type 0 plays the heavy attack shake and any other value plays the damage shake, using
        /// the clips registered in Start.
        /// </summary>
        public void Shake(int _type)
        {
            if(_type == 0)
            {
                animation.Play("Ani_CameraShake_Attack_heavy");
            }
            else
            {
                animation.Play("Ani_CameraShake_Damage_normal");
            }
        }

        /// <summary>
        /// A drag of 100 on x moves the camera 0.5 units left, kept within 1.8 left and 0.9 right
        /// of its start. Dragging up by 30 lowers the field of view by 1 degree, kept between 40
        /// and 60.
        /// </summary>
        public void RotateView(Vector2 delta)
        {
            if (doRotate)
            {
                Vector3 src = camera.transform.position;
                src.x -= delta.x / 200;
                src.x = Mathf.Clamp(src.x, origX - 1.8f, origX + 0.9f);
                camera.transform.position = src;
                float fov = camera.fieldOfView - delta.y / 30;
                camera.fieldOfView = Mathf.Clamp(fov, 40f, 60f);
            }
        }

        /// <summary>
        /// Turns the camera toward a point on the world z axis (x = 0, y = 0) that lies offsetZ
        /// ahead of the camera, moving only part of the way each frame.
        /// </summary>
        void RotateToTarget(float offsetZ)
        {
            if (doRotate == false)
            {
                return;
            }
            // Below its starting height the look distance shrinks in proportion: with origY 5,
            // height 2.5 and offset 8, the offset becomes 4.
            if (camera.transform.position.y < origY)
            {
                offsetZ = (camera.transform.position.y * offsetZ) / (origY == 0.0f ? 0.010f : origY);
            }
            // Because the lower bound is the value itself, this only caps the distance at 9.
            offsetZ = Mathf.Clamp(offsetZ, offsetZ, 9);

            Vector3 target = camera.transform.position;
            target.x = 0;
            target.y = 0;
            target.z = target.z + offsetZ;
            Quaternion lookRot = Quaternion.LookRotation(target - camera.transform.position, Vector3.up);
            float diff = Quaternion.Angle(camera.transform.localRotation, lookRot);
            // Each frame the turn is limited to 0.5 + clampCount³/100 degrees, so after 10 lagging
            // frames it may turn 10.5 degrees. The Slerp fraction clamp/diff turns exactly that
            // many degrees, or all the way when the gap is smaller.
            if (diff > 0)
            {
                if (Mathf.Abs(diff) > 0.5f)
                {
                    clampCount++;
                }
                else
                {
                    clampCount = 0;
                }
                float clamp = 0.5f + clampCount * clampCount * clampCount / 100.0f;
                camera.transform.localRotation = Quaternion.Slerp(camera.transform.localRotation, lookRot, Mathf.Clamp(diff, -clamp, clamp) / diff);
            }
        }

        /// <summary>
        /// Plays any clip on the rig's Animation component by name.
        /// </summary>
        public void PlayAnimation(string animName)
        {
            base.animation.Play(animName);
        }
    }

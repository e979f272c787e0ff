// Stand-in for the AR camera app's SDK (a device): the client reports what the camera recognises.
// The host feeds it; nothing here sees a camera.
using UnityEngine;

namespace SonyMobile.AREffect.Theme.Unity
{
    public class AREffectClient : MonoBehaviour
    {
        public interface IEventListener
        {
            void OnEvent(AREffectEvent ev);
        }

        public class AREffectEvent
        {
            public enum Type { MenuButtonPressed }
            public Type EventType;
        }

        public class Face
        {
            public class RegionPoint
            {
                public Vector3 Position;
            }

            public RegionPoint[] MouthRegion;
            public float Roll, Pitch, Yaw;
        }

        public class Landmark
        {
            public Vector3 Position;
        }

        public class Result
        {
            public int FaceCount;
            public Face[] Faces = new Face[0];
            public int LandmarkCount;
            public Landmark[] Landmarks = new Landmark[0];
        }

        public Result RecognitionResult = new Result();
        public float WorldScale = 1;
        /// <summary>0 is the back camera.</summary>
        public int CameraId;
        public bool StandardUIEnabled;
        public IEventListener EventListener;
    }

    public class AREffectEffector : MonoBehaviour
    {
        /// <summary>The client's first recognised face, null when none.</summary>
        public AREffectClient.Face TargetFace
        {
            get
            {
                var result = FindObjectOfType<AREffectClient>().RecognitionResult;
                return result.FaceCount > 0 ? result.Faces[0] : null;
            }
        }
    }
}

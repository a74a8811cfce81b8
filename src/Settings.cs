/*
 * Holds the engine options chosen before startup as plain public fields, and derives engine-ready
 * values from the enum choices. FullscreenWidth and FullscreenHeight turn the Resolution choice
 * into pixel sizes, and MultisampleType turns FsaaSamples into an engine sample count. These
 * getters are worked out on every read, so changing an enum field changes them at once.
 */
using System;
using System.Windows.Forms;
using MTV3D65;

namespace PrisaLin
{
    //To make syncing engine settings with form components as easy as possible
    [Serializable]
    public class Settings
    {
        //Betatest stuff
        public string BetaUser = null;
        public string BetaKey = null;

        //General engine settings
        public bool IsFullscreen;
        public FullscreenResolution Resolution;
        public ThreeState UsesVSync;
        public ThreeState UsesFSAA;
        public FSAASamples FsaaSamples;

        /// <summary>
        /// Any value without its own case, R_640x480 included, falls to the default of 640. For
        /// example, R_1360x768 gives 1360. A new resolution must be added to this getter and to
        /// FullscreenHeight together.
        /// </summary>
        public int FullscreenWidth
        {
            get
            {
                switch (Resolution)
                {
                    case FullscreenResolution.R_1600x1200:
                        return 1600;
                    case FullscreenResolution.R_1280x1024:
                        return 1280;
                    case FullscreenResolution.R_1360x768:
                        return 1360;
                    case FullscreenResolution.R_1280x800:
                        return 1280;
                    case FullscreenResolution.R_1152x864:
                        return 1152;
                    case FullscreenResolution.R_1024x768:
                        return 1024;
                    case FullscreenResolution.R_800x600:
                        return 800;
                    default:
                        return 640;
                }
            }
        }
        /// <summary>
        /// Matches FullscreenWidth case by case. For example, R_1280x1024 gives 1024 here and 1280
        /// there.
        /// </summary>
        public int FullscreenHeight
        {
            get
            {
                switch (Resolution)
                {
                    case FullscreenResolution.R_1600x1200:
                        return 1200;
                    case FullscreenResolution.R_1280x1024:
                        return 1024;
                    case FullscreenResolution.R_1360x768:
                        return 768;
                    case FullscreenResolution.R_1280x800:
                        return 800;
                    case FullscreenResolution.R_1152x864:
                        return 864;
                    case FullscreenResolution.R_1024x768:
                        return 768;
                    case FullscreenResolution.R_800x600:
                        return 600;
                    default:
                        return 480;
                }
            }
        }
        /// <summary>
        /// F_8X has no case of its own and, like any out-of-range value, reaches the default of 8
        /// samples.
        /// </summary>
        public CONST_TV_MULTISAMPLE_TYPE MultisampleType
        {
            get
            {
                switch (FsaaSamples)
                {
                    case FSAASamples.F_2X:
                        return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_2_SAMPLES;
                    case FSAASamples.F_4X:
                        return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_4_SAMPLES;
                    case FSAASamples.F_6X:
                        return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_6_SAMPLES;
                    default:
                        return CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_8_SAMPLES;
                }
            }
        }

        //Gameplay tweaks
        public int MouseSensitivity;
    }

    // Each list follows the items of its combo box in the Configuration dialog, which stores
    // their indices here.
    public enum FullscreenResolution
    {
        /// <summary>
        /// The order of members sets each stored index: R_1600x1200 is 0 and R_640x480 is 7.
        /// Reordering them changes what a stored index means.
        /// </summary>
        R_1600x1200,
        R_1280x1024,
        R_1360x768,
        R_1280x800,
        R_1152x864,
        R_1024x768,
        R_800x600,
        R_640x480
    }

    public enum FSAASamples
    {
        /// <summary>
        /// F_8X is value 0, so a Settings whose FsaaSamples is never set asks for 8 samples.
        /// </summary>
        F_8X,
        F_6X,
        F_4X,
        F_2X
    }

    // Follows CheckState: Unchecked, Checked, and Indeterminate, which leaves it to the engine.
    public enum ThreeState
    {
        Off,
        On,
        EngineDefault
    }
}

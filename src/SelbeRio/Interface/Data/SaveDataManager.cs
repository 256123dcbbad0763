/*
 * Persistent settings store built on a JSONSaveFile and reached through the lazy singleton
 * getInstance. The constructor seeds a new file with defaults and the current version, or runs
 * updateSaveFile when the stored version is older. Each persisted property reads its value from
 * the file, keyed by the SettingsType name. Its setter writes the value, flushes the file and
 * raises SettingsChanged through applySettingsChange, and the three sound volumes are also pushed
 * to their SoundManager layers. OwnsFullVersion and isFullScreen live only in memory.
 */
using SelbeRio.Common;
using SelbeRio.Data;
using SelbeRio.Interface.Data;
using SelbeRio.Sound;
using System;
using UnityEngine;

namespace SelbeRio.Interface.Data
{
    public class SaveDataManager : ISettings
    {

        /// <summary>
        /// Set by the constructor itself; getInstance relies on that assignment and discards the
        /// object it creates.
        /// </summary>
        private static SaveDataManager instance;
        /// <summary>
        /// Written to new files and to migrated ones; any file with a lower stored VERSION is
        /// migrated on load.
        /// </summary>
        private const int SETTINGS_FILE_VERSION = 7;

        private JSONSaveFile saveFile;
        /// <summary>
        /// Held in memory only, starting true, and never written to the file.
        /// </summary>
        private bool _isFullScreen = true;

        public event SettingsTypeDelegate SettingsChanged;

        /// <summary>
        /// In-memory ownership flag behind OwnsFullVersion, starting false; it is not loaded from
        /// the OWNS_FULL_VERSION entry.
        /// </summary>
        private bool ownsGames = false;

        private SaveDataManager()
        {
            instance = this;
            saveFile = new JSONSaveFile(ProductConfig.getInstance().SAVEFILE_FOLDER_NAME, ProductConfig.getInstance().SETTINGS_FILE_NAME, Application.isMobilePlatform);
            // A new file gets defaults for every key, with resolution and quality taken from the
            // current screen and QualitySettings, and is flushed once.
            if (saveFile.newSaveFile)
            {
                saveFile[SettingsType.RESOLUTION.ToString()] = StringUtils.resolutionToString(getActualCurrentResolution());
                saveFile[SettingsType.BACKGROUND_VOLUME.ToString()].AsFloat = 0.126f;
                saveFile[SettingsType.SFX_VOLUME.ToString()].AsFloat = 0.7f;
                saveFile[SettingsType.VOICE_VOLUME.ToString()].AsFloat = 1f;
                saveFile[SettingsType.MOVIE_VOLUME.ToString()].AsFloat = 1f;
                saveFile[SettingsType.QUALITY.ToString()].AsInt = QualitySettings.GetQualityLevel();
                saveFile[SettingsType.PLAYED_INTRO.ToString()].AsBool = false;

                saveFile[SettingsType.GGS_ASK_STATE.ToString()].AsBool = true;
                saveFile[SettingsType.GGS_AUTO_LOGIN.ToString()].AsBool = true;
                saveFile[SettingsType.OWNS_FULL_VERSION.ToString()].AsBool = false;

                saveFile[SettingsType.USED_KEY.ToString()].AsBool = false;

                // A new file is stamped with the current version, so the migration check below
                // does nothing for it.
                saveFile[SettingsType.VERSION.ToString()].AsInt = SETTINGS_FILE_VERSION;

                saveFile[SettingsType.PROMPT_FOR_UPDATE.ToString()].AsBool = true;

                saveFile[SettingsType.OFFLINE_VIDEO.ToString()].AsBool = false;

                saveFile.flush();
            }

            if (saveFile[SettingsType.VERSION.ToString()].AsInt < SETTINGS_FILE_VERSION)
                updateSaveFile();
        }

        /// <summary>
        /// Like the other persisted properties, the getter reads the file on every call and the
        /// setter goes through applySettingsChange.
        /// </summary>
        public bool promptForUpdate {
            get { return saveFile[SettingsType.PROMPT_FOR_UPDATE.ToString()].AsBool; }
            set {
                saveFile[SettingsType.PROMPT_FOR_UPDATE.ToString()].AsBool = value;
                applySettingsChange(SettingsType.PROMPT_FOR_UPDATE);
            }
        }

        public bool UsedKeyToActivate {
            get { return saveFile[SettingsType.USED_KEY.ToString()].AsBool; }
            set {
                saveFile[SettingsType.USED_KEY.ToString()].AsBool = value;
                applySettingsChange(SettingsType.USED_KEY);
            }
        }



        public bool GGSAutoLogin {
            get { return saveFile[SettingsType.GGS_AUTO_LOGIN.ToString()].AsBool; }
            set {
                saveFile[SettingsType.GGS_AUTO_LOGIN.ToString()].AsBool = value;
                applySettingsChange(SettingsType.GGS_AUTO_LOGIN);
            }
        }

        #region Data accessors

        public float backgroundVolume {
            get { return saveFile[SettingsType.BACKGROUND_VOLUME.ToString()].AsFloat; }
            set {
                // Out-of-range values throw before anything is stored. For example, 1.2 throws,
                // while 0.5 is stored, flushed, announced through SettingsChanged and only then
                // applied to the background layer.
                if (value < 0f || value > 1f)
                    throw new Exception("Invalid value, must be between 0f and 1f!");
                saveFile[SettingsType.BACKGROUND_VOLUME.ToString()].AsFloat = value;
                applySettingsChange(SettingsType.BACKGROUND_VOLUME);
                SoundManager.getInstance().getLayerByName(SoundLayer.BACKGROUND).Volume = value;
            }
        }

        public float sfxVolume {
            get { return saveFile[SettingsType.SFX_VOLUME.ToString()].AsFloat; }
            set {
                if (value < 0f || value > 1f)
                    throw new Exception("Invalid value, must be between 0f and 1f!");
                saveFile[SettingsType.SFX_VOLUME.ToString()].AsFloat = value;
                applySettingsChange(SettingsType.SFX_VOLUME);
                SoundManager.getInstance().getLayerByName(SoundLayer.SFX).Volume = value;
            }
        }

        public float voiceVolume {
            get { return saveFile[SettingsType.VOICE_VOLUME.ToString()].AsFloat; }
            set {
                if (value < 0f || value > 1f)
                    throw new Exception("Invalid value, must be between 0f and 1f!");
                saveFile[SettingsType.VOICE_VOLUME.ToString()].AsFloat = value;
                applySettingsChange(SettingsType.VOICE_VOLUME);
                SoundManager.getInstance().getLayerByName(SoundLayer.VOICE).Volume = value;
            }
        }

        /// <summary>
        /// Unlike the other volumes, this setter does not touch any SoundManager layer.
        /// </summary>
        public float MovieVolume {
            get { return saveFile[SettingsType.MOVIE_VOLUME.ToString()].AsFloat; }
            set
            {
                if (value < 0f || value > 1f)
                    throw new Exception("Invalid value, must be between 0f and 1f!");
                saveFile[SettingsType.MOVIE_VOLUME.ToString()].AsFloat = value;
                applySettingsChange(SettingsType.MOVIE_VOLUME);
            }
        }

        public int QualityLevel {
            get { return saveFile[SettingsType.QUALITY.ToString()].AsInt; }
            set {
                // Valid values run from 0 to names.Length - 1, so with six quality levels, 6
                // throws. The index is only stored; this setter does not change the active level.
                if (value < 0 || value >= QualitySettings.names.Length)
                    throw new Exception("Invalid value, must be between 0 and " + QualitySettings.names.Length + "!");
                saveFile[SettingsType.QUALITY.ToString()].AsInt = value;
                applySettingsChange(SettingsType.QUALITY);
            }
        }

        public string QualityLevelName {
            // Indexes QualitySettings.names with the stored level, so a stored value beyond the
            // current list throws here.
            get { return QualitySettings.names[this.QualityLevel]; }
        }

        public bool playedIntro {
            get { return saveFile[SettingsType.PLAYED_INTRO.ToString()].AsBool; }
            set {
                saveFile[SettingsType.PLAYED_INTRO.ToString()].AsBool = value;
                applySettingsChange(SettingsType.PLAYED_INTRO);
            }
        }

        public Resolution resolution {
            // Stored as a string through StringUtils and parsed back on every read.
            get { return StringUtils.stringToResolution(saveFile[SettingsType.RESOLUTION.ToString()]); }
            set {
                saveFile[SettingsType.RESOLUTION.ToString()] = StringUtils.resolutionToString(value);
                applySettingsChange(SettingsType.RESOLUTION);
            }
        }

        public bool OfflineVideoStorage {
            get { return saveFile[SettingsType.OFFLINE_VIDEO.ToString()].AsBool; }
            set {
                saveFile[SettingsType.OFFLINE_VIDEO.ToString()].AsBool = value;
                applySettingsChange(SettingsType.OFFLINE_VIDEO);
            }
        }

        public bool GGSAskState {
            get { return saveFile[SettingsType.GGS_ASK_STATE.ToString()].AsBool; }
            set {
                saveFile[SettingsType.GGS_ASK_STATE.ToString()].AsBool = value;
                applySettingsChange(SettingsType.GGS_ASK_STATE);
            }
        }

        public bool OwnsFullVersion
        {
            get { return ownsGames; }
            set {
                // Raises SettingsChanged only when the value actually changes, and neither flushes
                // nor writes the file.
                if (value != ownsGames) {
                    ownsGames = value;
                    if (SettingsChanged != null)
                    {
                        SettingsChanged(SettingsType.OWNS_FULL_VERSION);
                    }
                }

            }
        }

        public bool isFullScreen {
            get { return _isFullScreen; }
            set { _isFullScreen = value; }
        }

        #endregion


        public Resolution getActualCurrentResolution() {
            return new Resolution() { width = Screen.width, height = Screen.height };
        }

        private void applySettingsChange(SettingsType type) {
            // Flushing before notifying keeps the change on disk even if a listener throws.
            saveFile.flush();
            if (SettingsChanged != null)
                SettingsChanged(type);
        }

        public void resetSettingsChangedEvent() {
            // Drops every subscriber at once; anything still interested must subscribe again.
            SettingsChanged = null;
        }

        private void updateSaveFile() {
            // Each step tests the stored VERSION, which is only raised at the end, so all
            // applicable steps run in one pass. A version 1 file gets every step, a version 5 file
            // only the PROMPT_FOR_UPDATE default, and a version 6 file just the new number. Files
            // older than 4 get OWNS_FULL_VERSION true, while a new file starts with false.
            if (this.saveFile[SettingsType.VERSION.ToString()].AsInt < 2) {
                saveFile[SettingsType.OFFLINE_VIDEO.ToString()].AsBool = false;
            }
            if (this.saveFile[SettingsType.VERSION.ToString()].AsInt < 3) {
                saveFile[SettingsType.GGS_ASK_STATE.ToString()].AsBool = true;
            }

            if (this.saveFile[SettingsType.VERSION.ToString()].AsInt < 4) {
                saveFile[SettingsType.GGS_AUTO_LOGIN.ToString()].AsBool = true;
            }

            if (this.saveFile[SettingsType.VERSION.ToString()].AsInt < 4) {
                saveFile[SettingsType.OWNS_FULL_VERSION.ToString()].AsBool = true;
            }
            if (this.saveFile[SettingsType.VERSION.ToString()].AsInt < 5) {
                saveFile[SettingsType.USED_KEY.ToString()].AsBool = false;
            } 
            if (this.saveFile[SettingsType.VERSION.ToString()].AsInt < 6)
            {
                saveFile[SettingsType.PROMPT_FOR_UPDATE.ToString()].AsBool = true;
            }

            //Finally Update Version
            saveFile[SettingsType.VERSION.ToString()].AsInt = SETTINGS_FILE_VERSION;
            // One flush writes all migration steps and the new version together.
            saveFile.flush();

            Debug.Log("Performed SaveFileUpdate");
        }

        public static SaveDataManager getInstance()
        {
            // The first call loads or creates the file; later calls return the same object.
            if (instance == null)
                new SaveDataManager();
            return instance;
        }
    }
}

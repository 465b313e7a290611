/*
 * Keeps a versioned map of YoutubeChannelStats by youtuber id, persisted through VGStorage under
 * two keys. The constructor loads the stored version and map. readUpdatedStats compares an
 * incoming version with the current one; when they differ and the new one is not the default, it
 * rebuilds the map from the Pack and saves it. The version is saved and flushed whenever it
 * changes, even back to the default.
 */
using System.Collections.Generic;
using com.quarevex.data;
using com.tallaro.data;
using com.galmetia.utils.serialization;
using UnityEngine;

namespace game.data
{
    public class YoutubeChannelStatsManager
    {
        private const string VERSION_STORAGE_KEY = "CHANNEL_STATS_VERSION";
        private const string VALUES_STORAGE_KEY = "VALUES_STATS_VERSION";
        private const int DEFAULT_VERSION = 0;
        
        private int currentVersion;
        private Dictionary<int, YoutubeChannelStats> statsMap;

        public YoutubeChannelStatsManager()
        {
            loadData();
        }

        private void loadData()
        {
            int storedVersion = VGStorage.loadInt(VERSION_STORAGE_KEY);
            // A stored value equal to VGSharedObject.DEFAULT_INT means nothing was saved, so the
            // version falls back to 0.
            currentVersion = storedVersion != VGSharedObject.DEFAULT_INT ? storedVersion : DEFAULT_VERSION;
            // With nothing stored the map is null, and it stays null until resetMap creates it
            // during the first non-default update.
            statsMap = VGStorage.loadCustomValue<Dictionary<int, YoutubeChannelStats>>(VALUES_STORAGE_KEY, null);
        }

        private void readToMap(Pack pack)
        {
            int n = pack.getShort();
            
            for (int i = 0; i < n; ++i)
            {
                var stats = new YoutubeChannelStats();
                stats.deserialize(pack);
                // Dictionary.Add throws ArgumentException if an id repeats within one update;
                // resetMap runs first, so ids left from an earlier version never clash.
                statsMap.Add(stats.YoutuberId, stats);
            }
        }

        public void readUpdatedStats(Pack pack)
        {            
            int newVersion = pack.getInt();
            
            if (currentVersion != newVersion)
            {
                // With current 3 and incoming 0, the map is kept and the rest of the Pack is not
                // read; only the version becomes 0 and is saved.
                if (newVersion != DEFAULT_VERSION)
                {
                    resetMap();
                    readToMap(pack);
                    VGStorage.saveCustomValue(VALUES_STORAGE_KEY, statsMap);
                }

                currentVersion = newVersion;
                VGStorage.saveInt(VERSION_STORAGE_KEY, currentVersion);
                VGStorage.flush();
            }
        }

        private void resetMap()
        {
            if (statsMap == null)
            {
                statsMap = new Dictionary<int, YoutubeChannelStats>();
            }
            else
            {
                statsMap.Clear();
            }
        }
        
        public bool isVersionDefault()
        {
            return currentVersion == DEFAULT_VERSION;
        }

        public YoutubeChannelStats getCurrentStats(int youtuberId)
        {
            // The indexer throws KeyNotFoundException for an unknown id.
            return statsMap[youtuberId];
        }

        public int getCurrentVersion()
        {
            return currentVersion;
        }
    }
}

/*
 * Builds and maintains a web of disable groups and their asynchronous members for a fading
 * feature's settings, indexed by emulator, channel within emulator, and path. The nested
 * FadingDisableGroups owns the groups and subscribes to the feature's events, so each event flips
 * one group's Disabled flag through index lookups. The outer class creates the members and adds
 * each to every group that governs it; one member can sit in several groups, such as a path group,
 * a path-configuration group, the feature-disabled group and the play group. The constructors run
 * first and wire the events. Initialize must then be called with the channel counts per emulator,
 * and it replaces the constructor-time feature group and members. Later events add or remove
 * members from the play and moving-propagation groups to follow runtime adjustability.
 */
namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    using Agilent.Cdf.Api;
    using Agilent.WelvoTix.Apps.Fading.Feature.Errors.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Initializes and exposes disable group members by type and index.
    /// </summary>
    public class FadingDisableGroupMembers
    {
        /// <summary>
        /// Jagged by path, then by flat channel index across all emulators; the same member objects
        /// are also reachable through PathDisableGroupMembersMulti.
        /// </summary>
        public AsynchronousDisableGroupMember[][] PathDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel within emulator, path]; each filled slot aliases an entry of
        /// PathDisableGroupMembers, and slots past an emulator's channel count stay null.
        /// </summary>
        public AsynchronousDisableGroupMember[, ,] PathDisableGroupMembersMulti
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel within emulator]; only real channel slots are filled, and
        /// each member belongs to its own channel-disabled group and the feature group.
        /// </summary>
        public AsynchronousDisableGroupMember[,] ChannelDisableGroupMembersMulti
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel]; one member per channel slot, padding slots included.
        /// </summary>
        public AsynchronousDisableGroupMember[,] JakesDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel, path]; every path member of a channel shares that channel's
        /// single NotJakes group.
        /// </summary>
        public AsynchronousDisableGroupMember[, ,] NotJakesDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel, path]; each member is in its own Suzuki group, its
        /// emulator's path-config group and, for real channels, its path group.
        /// </summary>
        public AsynchronousDisableGroupMember[, ,] SuzukiFadingDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator, matching the length of the nested NumberOfAntennasGroups array.
        /// </summary>
        public AsynchronousDisableGroupMember[] NumberOfAntennasMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator; each sits in a group that is held only locally during Initialize and
        /// starts disabled, and in the play group when path settings are not runtime adjustable.
        /// </summary>
        public AsynchronousDisableGroupMember[] SpectralShapeMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Its correlation-coefficient group starts disabled, and the member is also in the play
        /// group and the feature group.
        /// </summary>
        public AsynchronousDisableGroupMember CorrelationGroupMember
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [flat channel, path], unlike the per-emulator path arrays, so callers must
        /// convert emulator/channel pairs to the flat index first.
        /// </summary>
        public AsynchronousDisableGroupMember[,] MovingPropagationDelayPathMembers
        {
            get;
            set;
        }


        /// <summary>
        /// One per emulator, in that emulator's antenna-setup group and the feature group.
        /// </summary>
        public AsynchronousDisableGroupMember[] AntennaSetupDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Sized by total channels and indexed by flat channel, though each member joins the
        /// path-config group of the emulator that owns that channel.
        /// </summary>
        public AsynchronousDisableGroupMember[] PathConfigDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator, in its correlation-matrix group, the feature group and the play group.
        /// </summary>
        public AsynchronousDisableGroupMember[] CorrelationMatrixDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator, in its correlation-type group, the feature group and the play group.
        /// </summary>
        public AsynchronousDisableGroupMember[] CorrelationTypeSettingDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Belongs only to the play group.
        /// </summary>
        public AsynchronousDisableGroupMember PlayDisableGroupMember
        {
            get;
            set;
        }

        public AsynchronousDisableGroupMember[] SourceDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Belongs only to the feature-disabled group.
        /// </summary>
        public AsynchronousDisableGroupMember FeatureDisabledDisableGroupMember
        {
            get;
            set;
        }
      
        /// <summary>
        /// In both the feature-disabled group and the play group, so it follows either state.
        /// </summary>
        public AsynchronousDisableGroupMember FeatureDisabledOrPlayingDisableGroupMember
        {
            get;
            set;
        }

        /// <summary>
        /// In the feature-disabled group, and in the play group only while path settings are not
        /// runtime adjustable.
        /// </summary>
        public AsynchronousDisableGroupMember FeatureDisabledOrDynamicFadingEnabledDisableGroupMember
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel, path]; in the fixed-delay group, the feature group, the path
        /// group and the path-config group.
        /// </summary>
        public AsynchronousDisableGroupMember[, ,] PathDelayTypeFixedDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel, path]; its moving-delay group starts disabled, and it also
        /// joins the feature group, path group and path-config group.
        /// </summary>
        public AsynchronousDisableGroupMember[, ,] PathDelayTypeMovingDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator; shares that emulator's antenna-setup group and joins the play group
        /// unless the Rx antenna is reported runtime adjustable.
        /// </summary>
        public AsynchronousDisableGroupMember[] AntennaRxRotationAngleDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator; shares that emulator's antenna-setup group and joins the play group
        /// unless the Tx antenna is reported runtime adjustable.
        /// </summary>
        public AsynchronousDisableGroupMember[] AntennaTxRotationAngleDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Indexed [emulator, channel]; each member is in its carrier-frequency-locked group and
        /// the feature group.
        /// </summary>
        public AsynchronousDisableGroupMember[,] FaderCarrierFrequencyDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// One per emulator, in its probe-position group, the feature group and the play group.
        /// </summary>
        public AsynchronousDisableGroupMember[] EmulatorProbePositionDisableGroupMembers
        {
            get;
            set;
        }

        /// <summary>
        /// Created at the end of Initialize and added to a cluster-weighting group that starts
        /// disabled.
        /// </summary>
        public AsynchronousDisableGroupMember ClusterWeightingDisableGroupMember
        {
            get;
            set;
        }
        /// <summary>
        /// Initializes and exposes disable groups based on indexs.
        /// </summary>
        protected class FadingDisableGroups
        {
           /// <summary>
            /// Gets or sets the disable groups associated with SuzukiFading commands.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[, ,] SuzukiFadingDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with Jakes fading.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[,] JakesDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with NotJakes.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[,] NotJakesDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with number of antennas commands.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[] NumberOfAntennasGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with Non-multipath settings (e.g., Path Enabled)
            /// </summary>
            public DisableGroup[] NonMultipathDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with NonMultipath Moving Propagation commands.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[] NonMultipathMPDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// One group per emulator; the rotation-angle members of that emulator join it too.
            /// </summary>
            public DisableGroup[] AntennaSetupDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// One per emulator, toggled by CorrelationMatrixEnabledChanged with a single index.
            /// </summary>
            public DisableGroup[] CorrelationMatrixDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// One per emulator, toggled by CorrelationTypeEnabledChanged with a single index.
            /// </summary>
            public DisableGroup[] CorrelationTypeSettingDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// One per emulator, collecting path, delay, Suzuki and per-channel config members of
            /// all its channels.
            /// </summary>
            public DisableGroup[] PathConfigDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Indexed [emulator, channel, path]; only slots of real channels are created, so
            /// padding slots remain null.
            /// </summary>
            public DisableGroup[, ,] PathDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Built without an explicit Disabled value; PlayingChanged toggles it.
            /// </summary>
            public DisableGroup PlayDisableGroup
            {
                get;
                set;
            }

            /// <summary>
            /// Replaced in Initialize, where its initial state follows whether the application is
            /// enabled.
            /// </summary>
            public DisableGroup FeatureDisabledDisableGroup
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with path delay fixed commands.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[, ,] PathDelayTypeFixedDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the disable groups associated with path delay moving commands.
            /// </summary>
            /// <value>The disable groups.</value>
            public DisableGroup[, ,] PathDelayTypeMovingDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Indexed [emulator, channel], toggled by CarrierFrequencyLockedChanged with two
            /// indexes.
            /// </summary>
            public DisableGroup[,] FaderCarrierFrequencyLockedDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// One per emulator, toggled by ProbePositionEnabledChanged.
            /// </summary>
            public DisableGroup[] EmulatorProbePositionDisabledDisableGroups
            {
                get;
                set;
            }

            /// <summary>
            /// Starts disabled in Initialize and is toggled by ClusterWeightingEnabledChanged.
            /// </summary>
            public DisableGroup ClusterWeightingDisableGroup
            {
                get;
                set;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="FadingDisableGroups"/> class.
            /// </summary>
            /// <param name="uiSupport">The UI support.</param>
            public FadingDisableGroups(FadingUISupport uiSupport)
            {
                // Each handler's lambda reads the array property only when the event fires, so the
                // arrays Initialize creates later are the ones it looks up. The overload is chosen
                // by how many indexes the lambda takes, and an enabled value of true clears the
                // group's Disabled flag.
                FadingEvents events = uiSupport.Events;
                //Suzuki Fading

                events.SuzukiFadingEnabledChanged += this.DisableGroupEventHandler((i, j, k) => this.SuzukiFadingDisableGroups[i, j, k]);

                //Enabled
                events.PathEnabledChanged += this.DisableGroupEventHandler((i, j, k) => this.PathDisableGroups[i, j, k]);

                //Path delay
                events.PathDelayTypeFixedEnabledChanged += this.DisableGroupEventHandler((i, j, k) => this.PathDelayTypeFixedDisableGroups[i, j, k]);
                // This event drives the moving path-delay groups.
                events.PlayDelayTypeMovingEnabledChanged += this.DisableGroupEventHandler((i, j, k) => this.PathDelayTypeMovingDisableGroups[i, j, k]);

                //Jakes
                events.JakesEnabledChanged += this.DisableGroupEventHandler((i, j) => this.JakesDisableGroups[i, j]);

                //NotJakes
                events.NotJakesEnabledChanged += this.DisableGroupEventHandler((i, j) => this.NotJakesDisableGroups[i, j]);

                //Number of Antennas
                events.AntennaPresentChanged += this.DisableGroupEventHandler((i) => this.NumberOfAntennasGroups[i]);

                //NonMultipath
                events.NonMultipathEnabledChanged += this.DisableGroupEventHandler((i) => this.NonMultipathDisableGroups[i]);
                // The single index here is a flat channel index, matching the totalChans-sized
                // arrays.
                events.NonMultipathMPEnabledChanged += this.DisableGroupEventHandler((i) => this.NonMultipathMPDisableGroups[i]);

                events.AntennaSetupEnabledChanged += this.DisableGroupEventHandler((i) => this.AntennaSetupDisableGroups[i]);
                events.CorrelationMatrixEnabledChanged += this.DisableGroupEventHandler((i) => this.CorrelationMatrixDisableGroups[i]);
                events.CorrelationTypeEnabledChanged += this.DisableGroupEventHandler((i) => this.CorrelationTypeSettingDisableGroups[i]);
                
                events.PatConfigurationEnabledChanged += this.DisableGroupEventHandler((i) => this.PathConfigDisableGroups[i]);

                events.CarrierFrequencyLockedChanged += this.DisableGroupEventHandler((i, j) => this.FaderCarrierFrequencyLockedDisableGroups[i, j]);

                events.ProbePositionEnabledChanged += this.DisableGroupEventHandler(i => this.EmulatorProbePositionDisabledDisableGroups[i]);

                events.PlayingChanged += this.DisableGroupEventHandler(() => this.PlayDisableGroup);

                events.FadingEnabledChanged += this.DisableGroupEventHandler(() => this.FeatureDisabledDisableGroup);

                events.ClusterWeightingEnabledChanged += this.DisableGroupEventHandler(() => this.ClusterWeightingDisableGroup);

                // A group exists before Initialize so the outer constructor can add members to it;
                // it starts disabled, and Initialize replaces it.
                this.FeatureDisabledDisableGroup = new DisableGroup(FadingErrors.FadingDisabledError);
                this.FeatureDisabledDisableGroup.Disabled = true;
            }

            /// <summary>
            /// Size of the path dimension in every path-indexed array.
            /// </summary>
            private static int MaxPaths
            {
                get
                {
                    return FadingSettings.MaxPaths;
                }
            }
            
            /// <summary>
            /// Maps a flat channel index to an emulator and a channel within it by walking
            /// cumulative counts. For example, channels {2,3} and index 3: emulator 0 covers 0–1,
            /// so the offset becomes 2; then 2+3 &gt; 3 gives emulator 1, channel 1. An index past
            /// the total, or an empty array, yields 0,0.
            /// </summary>
            internal static void EmulatorIndexFromChannelIndex(int channelIndex, int[] channels, out int emulatorIndex, out int channelIndex2)
            {
                int arrayOffset = 0;
                for (int i = 0; i < channels.Length; ++i)
                {
                    if (arrayOffset + channels[i] > channelIndex)
                    {
                        emulatorIndex = i;
                        channelIndex2 = channelIndex - arrayOffset;
                        return;
                    }
                    arrayOffset += channels[i];
                }
                emulatorIndex = 0;
                channelIndex2 = 0;
            }

            /// <summary>
            /// Initializes the specified UI support.
            /// </summary>
            /// <param name="uiSupport">The UI support.</param>
            public void Initialize(FadingUISupport uiSupport, int[] channels)
            { 
                // Derives sizes from the counts; with channels {2,3} this gives 2 emulators, a
                // widest emulator of 3 channels and 5 channels in total.
                int numEmulators = channels.Length;
                int maxChansPerEmulator = 0;
                int totalChans = 0;
                for (int i = 0; i < channels.Length; ++i)
                {
                    if (channels[i] > maxChansPerEmulator)
                    {
                        maxChansPerEmulator = channels[i];
                    }

                    totalChans += channels[i];
                }

                // Per-channel flat arrays use the total, per-emulator arrays use the emulator
                // count, and two- and three-dimensional arrays pad each emulator to the widest
                // one.
                this.NonMultipathDisableGroups = new DisableGroup[totalChans];
                this.NonMultipathMPDisableGroups = new DisableGroup[totalChans];
                this.AntennaSetupDisableGroups = new DisableGroup[numEmulators];
                this.PathConfigDisableGroups = new DisableGroup[numEmulators];
                this.CorrelationMatrixDisableGroups = new DisableGroup[numEmulators];
                this.CorrelationTypeSettingDisableGroups = new DisableGroup[numEmulators];
                this.JakesDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator];
                this.NotJakesDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator];
                this.SuzukiFadingDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator, FadingDisableGroups.MaxPaths];
                this.PathDelayTypeFixedDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator, FadingDisableGroups.MaxPaths];
                this.PathDelayTypeMovingDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator, FadingDisableGroups.MaxPaths];
                this.FaderCarrierFrequencyLockedDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator];
                this.EmulatorProbePositionDisabledDisableGroups = new DisableGroup[numEmulators];

                // Replaces the constructor-time group; the outer Initialize adds its freshly
                // created members to this new instance, so this call has to come before those
                // additions.
                this.FeatureDisabledDisableGroup = new DisableGroup(FadingErrors.FadingDisabledError);
                this.FeatureDisabledDisableGroup.Disabled = !uiSupport.m_application.IsEnabled;

                for (int i = 0; i < totalChans; ++i)
                {
                    this.NonMultipathDisableGroups[i] = new DisableGroup(FadingErrors.NonMultipathError);
                    this.NonMultipathMPDisableGroups[i] = new DisableGroup(FadingErrors.NonMultipathMPError);
                }

                for (int i = 0; i < numEmulators; ++i)
                {
                    for (int chanIndex = 0; chanIndex < maxChansPerEmulator; ++chanIndex)
                    {
                        for (int j = 0; j < FadingDisableGroups.MaxPaths; ++j)
                        {
                            // Fixed-delay groups start enabled and moving-delay groups start
                            // disabled; each is built with the other delay type's error text, and
                            // the path-delay events toggle them.
                            this.PathDelayTypeFixedDisableGroups[i, chanIndex, j] = new DisableGroup(FadingErrors.PathDelayMovingError);
                            this.PathDelayTypeFixedDisableGroups[i, chanIndex, j].Disabled = false;

                            this.PathDelayTypeMovingDisableGroups[i, chanIndex, j] = new DisableGroup(FadingErrors.PathDelayFixedError);
                            this.PathDelayTypeMovingDisableGroups[i, chanIndex, j].Disabled = true; 
                        }
                    }
                }

                for (int i = 0; i < numEmulators; ++i)
                {
                    this.AntennaSetupDisableGroups[i] = new DisableGroup(FadingErrors.AntennaSetupDisabledError);
                    this.CorrelationTypeSettingDisableGroups[i] = new DisableGroup(FadingErrors.CorrelationTypeDisabledError);
                    this.CorrelationMatrixDisableGroups[i] = new DisableGroup(FadingErrors.CorrelationMatrixDisabledError);
                    this.PathConfigDisableGroups[i] = new DisableGroup(FadingErrors.PathConfigDisabledError);
                }


                for (int i = 0; i < numEmulators; ++i)
                {
                    for (int j = 0; j < maxChansPerEmulator; ++j)
                    {
                        // Padding slots also get groups here, so the outer Initialize can add
                        // members to every slot without null checks.
                        this.JakesDisableGroups[i, j] = new DisableGroup(FadingErrors.ChannelLevelCommandDisabledError);
                        this.NotJakesDisableGroups[i, j] = new DisableGroup(FadingErrors.PathLevelCommandDisabledError);
                    }
                }

                for (int i = 0; i < numEmulators; ++i)
                {
                    for (int j = 0; j < maxChansPerEmulator; ++j)
                    {
                        for (int k = 0; k < FadingDisableGroups.MaxPaths; ++k)
                        {
                            // Suzuki groups reuse the channel-level command error.
                            this.SuzukiFadingDisableGroups[i, j, k] = new DisableGroup(FadingErrors.ChannelLevelCommandDisabledError);
                        }
                    }
                }


                // Built by flat channel so only real slots are filled. With channels {2,3}, slot
                // [0,2,k] stays null, which ToggleDisableGroup tolerates.
                this.PathDisableGroups = new DisableGroup[numEmulators, maxChansPerEmulator, FadingDisableGroups.MaxPaths];
                for (int i = 0; i < FadingDisableGroups.MaxPaths; ++i)
                {
                    for (int j = 0; j < totalChans; ++j)
                    {
                        int emulatorIndex;
                        int channelIndex;
                        EmulatorIndexFromChannelIndex(j, channels, out emulatorIndex, out channelIndex);
                        this.PathDisableGroups[emulatorIndex, channelIndex, i] = new DisableGroup(FadingErrors.PathDisabledError);
                    }
                }

                
                // Antenna-count groups start disabled with the read-only error.
                this.NumberOfAntennasGroups = new DisableGroup[numEmulators];

                for (int i = 0; i < this.NumberOfAntennasGroups.Length; ++i)
                {
                    this.NumberOfAntennasGroups[i] = new DisableGroup(FadingErrors.AntennaSetupReadOnlyError);
                    this.NumberOfAntennasGroups[i].Disabled = true; 
                }

                for (int i = 0; i < numEmulators; ++i)
                {
                    for (int j = 0; j < maxChansPerEmulator; ++j)
                    {
                        this.FaderCarrierFrequencyLockedDisableGroups[i, j] = new DisableGroup(FadingErrors.CarrierFrequencyLockedError);
                    }

                    this.EmulatorProbePositionDisabledDisableGroups[i] = new DisableGroup(FadingErrors.ProbePositionError);
                }
                
                // The play and cluster-weighting groups are created last; only cluster weighting
                // is set disabled at the start.
                this.PlayDisableGroup = new DisableGroup(FadingErrors.ModifyFadingNonRuntimeSettingError);
                this.ClusterWeightingDisableGroup = new DisableGroup(FadingErrors.ClusterWeightingError);
                this.ClusterWeightingDisableGroup.Disabled = true;
            }

            /// <summary>
            /// Adapts a lookup with no indexes to the common int-array form and ignores the array.
            /// </summary>
            protected virtual Func<int[], DisableGroup> GetDisableGroup(Func<DisableGroup> getDg)
            {
                return indexes => getDg();
            }

            /// <summary>
            /// Reads only the first entry; an empty index array throws IndexOutOfRangeException.
            /// </summary>
            protected virtual Func<int[], DisableGroup> GetDisableGroup(Func<int, DisableGroup> getDg)
            {
                return indexes => getDg(indexes[0]);
            }

            /// <summary>
            /// Reads the first two entries; with fewer than two it throws, and extra entries are
            /// ignored.
            /// </summary>
            protected virtual Func<int[], DisableGroup> GetDisableGroup(Func<int, int, DisableGroup> getDg)
            {
                return indexes => getDg(indexes[0], indexes[1]);
            }

            /// <summary>
            /// Reads the first three entries, matching [emulator, channel, path] lookups.
            /// </summary>
            protected virtual Func<int[], DisableGroup> GetDisableGroup(Func<int, int, int, DisableGroup> getDg)
            {
                return indexes => getDg(indexes[0], indexes[1], indexes[2]);
            }

            /// <summary>
            /// Wraps a lookup into an event handler that resolves the group when the event is
            /// raised and sets its state.
            /// </summary>
            protected virtual FadingSettingEnabledChangedEventHandler DisableGroupEventHandler(Func<DisableGroup> getDg)
            {
                return (enabled, indexes) => this.ToggleDisableGroup(GetDisableGroup(getDg), enabled, indexes);
            }

            protected virtual FadingSettingEnabledChangedEventHandler DisableGroupEventHandler(Func<int, DisableGroup> getDg)
            {
                return (enabled, indexes) => this.ToggleDisableGroup(GetDisableGroup(getDg), enabled, indexes);
            }

            protected virtual FadingSettingEnabledChangedEventHandler DisableGroupEventHandler(Func<int, int, DisableGroup> getDg)
            {
                return (enabled, indexes) => this.ToggleDisableGroup(GetDisableGroup(getDg), enabled, indexes);
            }

            protected virtual FadingSettingEnabledChangedEventHandler DisableGroupEventHandler(Func<int, int, int, DisableGroup> getDg)
            {
                return (enabled, indexes) => this.ToggleDisableGroup(GetDisableGroup(getDg), enabled, indexes);
            }

            /// <summary>
            /// Sets Disabled to the inverse of enabled. A null result, such as a padding slot in
            /// PathDisableGroups, is skipped; an array that Initialize has not yet created makes
            /// the lookup itself throw.
            /// </summary>
            protected virtual void ToggleDisableGroup(Func<int[], DisableGroup> getDg, bool enabled, params int[] indexes)
            {
                var dg = getDg(indexes);
                if (dg != null)
                {
                    dg.Disabled = !enabled;
                }
            }
        }

        /// <summary>
        /// Created in the constructor and filled by Initialize before any member is attached to its
        /// arrays.
        /// </summary>
        protected FadingDisableGroups DisableGroups
        {
            get;
            set;
        }

        protected FadingUISupport UiSupport
        {
            get;
            set;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="FadingDisableGroupMembers"/> class.
        /// </summary>
        /// <param name="uiSupport">The UI support.</param>
        public FadingDisableGroupMembers(FadingUISupport uiSupport)
        {
            // The groups object must exist before members are added to its feature-disabled group.
            this.UiSupport = uiSupport;
            this.DisableGroups = new FadingDisableGroups(uiSupport);
            this.FeatureDisabledDisableGroupMember = new AsynchronousDisableGroupMember();
            this.FeatureDisabledOrPlayingDisableGroupMember = new AsynchronousDisableGroupMember();

            this.DisableGroups.FeatureDisabledDisableGroup.Add(this.FeatureDisabledDisableGroupMember);
            this.DisableGroups.FeatureDisabledDisableGroup.Add(this.FeatureDisabledOrPlayingDisableGroupMember);
            
            // ins[0] is used as a flat channel index and ins[1] as a path index by
            // OnPathIsMPChanged.
            uiSupport.Events.PathIsMPEnabledChanged += (mp, ins) => this.OnPathIsMPChanged(mp, ins[0], ins[1]);
            uiSupport.Events.TxAntennaIsRuntimeEnabledChanged += (runtime, ins) => this.OnTxIsRuntimeAdjustable(runtime, ins[0]);
            uiSupport.Events.RxAntennaIsRuntimeEnabledChanged += (runtime, ins) => this.OnRxIsRuntimeAdjustable(runtime, ins[0]);
            // The add flag chooses between adding members to the play group and removing them,
            // reusing the same member selection as Initialize.
            uiSupport.Events.RuntimeAdjustabilityChanged += (runtime, add) => this.ToggleRuntimeAdjustable(runtime, (g, m) => { if (add) g.Add(m); else g.Remove(m); });
        }

        private int MaxPaths
        {
            get
            {
                return FadingSettings.MaxPaths;
            }
        }

        /// <summary>
        /// Same flat-to-emulator mapping as the nested class: with channels {2,3}, index 4 gives
        /// emulator 1, channel 2.
        /// </summary>
        internal static void EmulatorIndexFromChannelIndex(int channelIndex, int[] channels, out int emulatorIndex, out int channelIndex2)
        {
            int arrayOffset = 0;
            for (int i = 0; i < channels.Length; ++i)
            {
                if (arrayOffset + channels[i] > channelIndex)
                {
                    emulatorIndex = i;
                    channelIndex2 = channelIndex - arrayOffset;
                    return;
                }
                arrayOffset += channels[i];
            }
            emulatorIndex = 0;
            channelIndex2 = 0;
        }

        /// <summary>
        /// Initializes the specified ui support.
        /// </summary>
        /// <param name="uiSupport">The ui support.</param>
        public void Initialize(FadingUISupport uiSupport, int[] channels, IList<int> numRx, IList<int> numTx, bool runtimeAdjustablePathSettings)
        {
            // Must run first because every later Add indexes group arrays that this call creates.
            this.DisableGroups.Initialize(uiSupport, channels);
            
            // Recomputes the same sizes the nested Initialize derived from the same channel array.
            int numEmulators = channels.Length;
            int maxChansPerEmulator = 0;
            int totalChans = 0;
            for (int i = 0; i < channels.Length; ++i)
            {
                if (channels[i] > maxChansPerEmulator)
                {
                    maxChansPerEmulator = channels[i];
                }

                totalChans += channels[i];
            }

            this.PathDisableGroupMembers = new AsynchronousDisableGroupMember[this.MaxPaths][];

            // First dimension is the flat channel index, which OnPathIsMPChanged relies on.
            this.MovingPropagationDelayPathMembers = new AsynchronousDisableGroupMember[totalChans, this.MaxPaths];
            this.AntennaSetupDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];
            this.CorrelationTypeSettingDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];
            this.CorrelationMatrixDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];
            this.PathConfigDisableGroupMembers = new AsynchronousDisableGroupMember[totalChans];

            this.PathDisableGroupMembersMulti = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator, this.MaxPaths];
            this.ChannelDisableGroupMembersMulti = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator];
            // Channel-disabled groups live only in this local array; the members stay attached to
            // them.
            DisableGroup[] channelErrorDGs = new DisableGroup[totalChans];
            this.SourceDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];

            this.JakesDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator];
            this.NotJakesDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator, this.MaxPaths];
            this.SuzukiFadingDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator, this.MaxPaths];
            this.PathDelayTypeFixedDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator, this.MaxPaths];
            this.PathDelayTypeMovingDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator, this.MaxPaths];
            this.AntennaRxRotationAngleDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];
            this.AntennaTxRotationAngleDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];
            this.FaderCarrierFrequencyDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators, maxChansPerEmulator];
            this.EmulatorProbePositionDisableGroupMembers = new AsynchronousDisableGroupMember[numEmulators];

            // Fresh members replace the ones made in the constructor and are added to the new
            // feature group below.
            this.FeatureDisabledDisableGroupMember = new AsynchronousDisableGroupMember();
            this.FeatureDisabledOrPlayingDisableGroupMember = new AsynchronousDisableGroupMember();
            this.FeatureDisabledOrDynamicFadingEnabledDisableGroupMember = new AsynchronousDisableGroupMember();
            
            this.DisableGroups.FeatureDisabledDisableGroup.Add(this.FeatureDisabledDisableGroupMember);
            this.DisableGroups.FeatureDisabledDisableGroup.Add(this.FeatureDisabledOrPlayingDisableGroupMember);
            this.DisableGroups.FeatureDisabledDisableGroup.Add(this.FeatureDisabledOrDynamicFadingEnabledDisableGroupMember);

            // Each real channel gets a member in its own channel group and the feature group;
            // padding slots of ChannelDisableGroupMembersMulti stay null.
            for (int i = 0; i < totalChans; ++i)
            {
                channelErrorDGs[i] = new DisableGroup(FadingErrors.ChannelDisabledError);
                int emulatorIndex;
                int channelIndex;
                EmulatorIndexFromChannelIndex(i, channels, out emulatorIndex, out channelIndex);
                this.ChannelDisableGroupMembersMulti[emulatorIndex, channelIndex] = new AsynchronousDisableGroupMember();
                channelErrorDGs[i].Add(this.ChannelDisableGroupMembersMulti[emulatorIndex, channelIndex]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.ChannelDisableGroupMembersMulti[emulatorIndex, channelIndex]);
            }


 
            // Covers padding slots too, since the nested Initialize created delay groups for every
            // slot.
            for (int i = 0; i < numEmulators; ++i)
            {
                for (int j = 0; j < maxChansPerEmulator; ++j)
                {
                    for (int k = 0; k < this.MaxPaths; ++k)
                    {
                        this.PathDelayTypeFixedDisableGroupMembers[i, j, k] = new AsynchronousDisableGroupMember();
                        this.PathDelayTypeMovingDisableGroupMembers[i, j, k] = new AsynchronousDisableGroupMember();

                        this.DisableGroups.PathDelayTypeFixedDisableGroups[i, j, k].Add(this.PathDelayTypeFixedDisableGroupMembers[i, j, k]);
                        this.DisableGroups.PathDelayTypeMovingDisableGroups[i, j, k].Add(this.PathDelayTypeMovingDisableGroupMembers[i, j, k]);

                        this.DisableGroups.FeatureDisabledDisableGroup.Add(this.PathDelayTypeFixedDisableGroupMembers[i, j, k]);
                        this.DisableGroups.FeatureDisabledDisableGroup.Add(this.PathDelayTypeMovingDisableGroupMembers[i, j, k]);
                    }
                }
            }

            // Rx and Tx rotation angle members share the emulator's antenna-setup group, so
            // toggling that group reaches all three members.
            for (int i = 0; i < numEmulators; ++i)
            {
                this.AntennaSetupDisableGroupMembers[i] = new AsynchronousDisableGroupMember();
                this.CorrelationMatrixDisableGroupMembers[i] = new AsynchronousDisableGroupMember();
                this.CorrelationTypeSettingDisableGroupMembers[i] = new AsynchronousDisableGroupMember();
                this.AntennaRxRotationAngleDisableGroupMembers[i] = new AsynchronousDisableGroupMember();
                this.AntennaTxRotationAngleDisableGroupMembers[i] = new AsynchronousDisableGroupMember();

                this.DisableGroups.AntennaSetupDisableGroups[i].Add(this.AntennaSetupDisableGroupMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.AntennaSetupDisableGroupMembers[i]);

                this.DisableGroups.AntennaSetupDisableGroups[i].Add(this.AntennaRxRotationAngleDisableGroupMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.AntennaRxRotationAngleDisableGroupMembers[i]);
                this.DisableGroups.AntennaSetupDisableGroups[i].Add(this.AntennaTxRotationAngleDisableGroupMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.AntennaTxRotationAngleDisableGroupMembers[i]);

                this.DisableGroups.CorrelationMatrixDisableGroups[i].Add(this.CorrelationMatrixDisableGroupMembers[i]);
                this.DisableGroups.CorrelationTypeSettingDisableGroups[i].Add(this.CorrelationTypeSettingDisableGroupMembers[i]);

                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.CorrelationMatrixDisableGroupMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.CorrelationTypeSettingDisableGroupMembers[i]);
            }


            // Each channel's config member joins its emulator's path-config group through the
            // flat-to-emulator mapping and its own non-multipath group.
            for (int i = 0; i < totalChans; ++i)
            {
                int emulatorIndex;
                int channelIndex;
                EmulatorIndexFromChannelIndex(i, channels, out emulatorIndex, out channelIndex);
                
                
                this.PathConfigDisableGroupMembers[i] = new AsynchronousDisableGroupMember();

                this.DisableGroups.PathConfigDisableGroups[emulatorIndex].Add(this.PathConfigDisableGroupMembers[i]);

                this.DisableGroups.NonMultipathDisableGroups[i].Add(this.PathConfigDisableGroupMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.PathConfigDisableGroupMembers[i]);

                // Moving-propagation members also join the fixed-delay group of the same path, so
                // that group governs them together with the fixed-delay member.
                for (int j = 0; j < this.MaxPaths; ++j)
                {
                    this.MovingPropagationDelayPathMembers[i, j] = new AsynchronousDisableGroupMember();
                    this.DisableGroups.NonMultipathMPDisableGroups[i].Add(this.MovingPropagationDelayPathMembers[i, j]);
                    this.DisableGroups.FeatureDisabledDisableGroup.Add(this.MovingPropagationDelayPathMembers[i, j]);
                    this.DisableGroups.PathDelayTypeFixedDisableGroups[emulatorIndex, channelIndex, j].Add(this.MovingPropagationDelayPathMembers[i, j]);

                }
            }

            // One Jakes member per channel slot, while NotJakes gets a member per path that all
            // share the channel's single NotJakes group.
            for (int i = 0; i < numEmulators; ++i)
            {
                for (int j = 0; j < maxChansPerEmulator; ++j)
                {
                    this.JakesDisableGroupMembers[i, j] = new AsynchronousDisableGroupMember();
                    this.DisableGroups.JakesDisableGroups[i, j].Add(this.JakesDisableGroupMembers[i, j]);
                    this.DisableGroups.FeatureDisabledDisableGroup.Add(this.JakesDisableGroupMembers[i, j]);

                    for (int k = 0; k < this.MaxPaths; ++k)
                    {
                        this.NotJakesDisableGroupMembers[i, j, k] = new AsynchronousDisableGroupMember();
                        this.DisableGroups.NotJakesDisableGroups[i, j].Add(this.NotJakesDisableGroupMembers[i, j, k]);
                        this.DisableGroups.FeatureDisabledDisableGroup.Add(this.NotJakesDisableGroupMembers[i, j, k]);
                    }
                }
            }

            // Suzuki members join the emulator's path-config group for every slot, padding
            // included.
            for (int i = 0; i < numEmulators; ++i)
            {
                for (int j = 0; j < maxChansPerEmulator; ++j)
                {
                    for (int k = 0; k < this.MaxPaths; ++k)
                    {
                        this.SuzukiFadingDisableGroupMembers[i, j, k] = new AsynchronousDisableGroupMember();
                        this.DisableGroups.SuzukiFadingDisableGroups[i, j, k].Add(this.SuzukiFadingDisableGroupMembers[i, j, k]);
                        this.DisableGroups.FeatureDisabledDisableGroup.Add(this.SuzukiFadingDisableGroupMembers[i, j, k]);
                        this.DisableGroups.PathConfigDisableGroups[i].Add(this.SuzukiFadingDisableGroupMembers[i, j, k]);
                    }
                }
            }

            // Path-major loop over flat channels; with channels {2,3} and j = 3, the member lands
            // at Multi[1,1,i].
            for (int i = 0; i < this.MaxPaths; ++i)
            {
                this.PathDisableGroupMembers[i] = new AsynchronousDisableGroupMember[totalChans];
                for (int j = 0; j < totalChans; ++j)
                {
                    int emulatorIndex;
                    int channelIndex;
                    EmulatorIndexFromChannelIndex(j, channels, out emulatorIndex, out channelIndex);
                    // True when the emulator's channel count equals Rx times Tx and at least one
                    // side has more than one antenna; for example 2 Rx, 2 Tx and 4 channels gives
                    // true, while 1 by 1 gives false.
                    bool syncChannels = channels[emulatorIndex] == numRx[emulatorIndex] * numTx[emulatorIndex] && (numRx[emulatorIndex] > 1 || numTx[emulatorIndex] > 1);
                    this.PathDisableGroupMembers[i][j] = new AsynchronousDisableGroupMember();
                    this.DisableGroups.FeatureDisabledDisableGroup.Add(this.PathDisableGroupMembers[i][j]);
                    // The multi-indexed view holds the same object, not a copy.
                    this.PathDisableGroupMembersMulti[emulatorIndex, channelIndex, i] = this.PathDisableGroupMembers[i][j];
                    this.DisableGroups.PathDisableGroups[emulatorIndex, channelIndex, i].Add(this.PathDisableGroupMembers[i][j]);

                    // The path group gathers every member tied to that path: path, NotJakes,
                    // Suzuki, both delay types and, at the end of this loop, moving propagation.
                    this.DisableGroups.PathDisableGroups[emulatorIndex, channelIndex, i].Add(this.NotJakesDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    this.DisableGroups.PathDisableGroups[emulatorIndex, channelIndex, i].Add(this.SuzukiFadingDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    this.DisableGroups.PathDisableGroups[emulatorIndex, channelIndex, i].Add(this.PathDelayTypeFixedDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    this.DisableGroups.PathDisableGroups[emulatorIndex, channelIndex, i].Add(this.PathDelayTypeMovingDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    

                    this.DisableGroups.PathConfigDisableGroups[emulatorIndex].Add(this.PathDisableGroupMembers[i][j]);
                    this.DisableGroups.PathConfigDisableGroups[emulatorIndex].Add(this.PathDelayTypeFixedDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    this.DisableGroups.PathConfigDisableGroups[emulatorIndex].Add(this.PathDelayTypeMovingDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    
                    // Only under the antenna-matched layout do moving-propagation members also
                    // join the emulator's path-config group.
                    if (syncChannels)
                    {
                        this.DisableGroups.PathConfigDisableGroups[emulatorIndex].Add(this.MovingPropagationDelayPathMembers[j, i]);
                    }

                    // Only paths 0 and 1 of each channel join its non-multipath group.
                    if (i < 2)
                    {
                        this.DisableGroups.NonMultipathDisableGroups[j].Add(this.PathDisableGroupMembers[i][j]);
                        this.DisableGroups.NonMultipathDisableGroups[j].Add(this.SuzukiFadingDisableGroupMembers[emulatorIndex, channelIndex, i]);
                    }

                    this.DisableGroups.PathDisableGroups[emulatorIndex, channelIndex, i].Add(this.MovingPropagationDelayPathMembers[j, i]);
                }
            }

            // Sized from the group array so members and groups pair one to one.
            this.NumberOfAntennasMembers = new AsynchronousDisableGroupMember[this.DisableGroups.NumberOfAntennasGroups.Length];
            for (int i = 0; i < this.DisableGroups.NumberOfAntennasGroups.Length; ++i)
            {
                this.NumberOfAntennasMembers[i] = new AsynchronousDisableGroupMember();
                this.DisableGroups.NumberOfAntennasGroups[i].Add(this.NumberOfAntennasMembers[i]);
            }

            // Spectral-shape groups stay local and start disabled; nothing in this class toggles
            // them afterwards.
            DisableGroup[] faderRouteSetupDisabled = new DisableGroup[numEmulators];
            this.SpectralShapeMembers = new AsynchronousDisableGroupMember[faderRouteSetupDisabled.Length];
            for (int i = 0; i < faderRouteSetupDisabled.Length; ++i)
            {
                faderRouteSetupDisabled[i] = new DisableGroup(FadingErrors.SpectralShapeSetupDisabled);
                faderRouteSetupDisabled[i].Disabled = true;
                this.SpectralShapeMembers[i] = new AsynchronousDisableGroupMember();
                faderRouteSetupDisabled[i].Add(this.SpectralShapeMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.SpectralShapeMembers[i]);
            }

            // This group is not stored in a field; setting Disabled after the Add still affects
            // the member already added.
            DisableGroup correlationErrors = new DisableGroup(FadingErrors.CorrelationCoefficentDisabledError);
            this.CorrelationGroupMember = new AsynchronousDisableGroupMember();
            correlationErrors.Add(this.CorrelationGroupMember);
            this.DisableGroups.FeatureDisabledDisableGroup.Add(this.CorrelationGroupMember);
            correlationErrors.Disabled = true; ////Starts as disabled.


            // Carrier-frequency members fill every channel slot, padding included, and
            // probe-position members are made once per emulator.
            for (int i = 0; i < numEmulators; ++i)
            {
                for (int j = 0; j < maxChansPerEmulator; ++j)
                {
                    this.FaderCarrierFrequencyDisableGroupMembers[i, j] = new AsynchronousDisableGroupMember();
                    this.DisableGroups.FaderCarrierFrequencyLockedDisableGroups[i, j].Add(this.FaderCarrierFrequencyDisableGroupMembers[i, j]);
                    this.DisableGroups.FeatureDisabledDisableGroup.Add(this.FaderCarrierFrequencyDisableGroupMembers[i, j]);
                }

                this.EmulatorProbePositionDisableGroupMembers[i] = new AsynchronousDisableGroupMember();
                this.DisableGroups.EmulatorProbePositionDisabledDisableGroups[i].Add(this.EmulatorProbePositionDisableGroupMembers[i]);
                this.DisableGroups.FeatureDisabledDisableGroup.Add(this.EmulatorProbePositionDisableGroupMembers[i]);
            }

            // The play group receives its own member, the correlation member and the
            // feature-or-playing member.
            this.PlayDisableGroupMember = new AsynchronousDisableGroupMember();

            this.DisableGroups.PlayDisableGroup.Add(this.PlayDisableGroupMember);
            this.DisableGroups.PlayDisableGroup.Add(this.CorrelationGroupMember);
            this.DisableGroups.PlayDisableGroup.Add(this.FeatureDisabledOrPlayingDisableGroupMember);

            // Union merges these sets without duplicates; OfType flattens the multi-dimensional
            // arrays and drops their null padding slots, and the null check covers any remaining
            // nulls.
            foreach (var member in this.AntennaSetupDisableGroupMembers.Union(this.AntennaRxRotationAngleDisableGroupMembers).Union(this.AntennaTxRotationAngleDisableGroupMembers)
                .Union(this.ChannelDisableGroupMembersMulti.OfType<AsynchronousDisableGroupMember>()).Union(this.CorrelationMatrixDisableGroupMembers)
                .Union(this.CorrelationTypeSettingDisableGroupMembers).Union(this.NumberOfAntennasMembers)
                .Union(this.JakesDisableGroupMembers.OfType<AsynchronousDisableGroupMember>()).Union(this.NotJakesDisableGroupMembers.OfType<AsynchronousDisableGroupMember>())
                .Union(this.EmulatorProbePositionDisableGroupMembers))
            {
                if (member != null)
                {
                    this.DisableGroups.PlayDisableGroup.Add(member);                    
                }
            }
 
            //Toggle runtime adjustable settings based on current state
            this.ToggleRuntimeAdjustable(runtimeAdjustablePathSettings, (g, m) => { g.Add(m); });

            // Created last, after the runtime-adjustability pass, so that pass never touches it.
            this.ClusterWeightingDisableGroupMember = new AsynchronousDisableGroupMember();
            this.DisableGroups.ClusterWeightingDisableGroup.Add(this.ClusterWeightingDisableGroupMember);
        }
        /// <summary>
        /// When path settings are not runtime adjustable, applies the action (add or remove) to the
        /// play group for path-level members; when they are, nothing is changed. Called from
        /// Initialize with Add and from RuntimeAdjustabilityChanged with either Add or Remove.
        /// </summary>
        public void  ToggleRuntimeAdjustable(bool runtimeAdjustablePathSettings, Action<DisableGroup, DisableGroupMember> action)
        {
            if (!runtimeAdjustablePathSettings)
            {
                // This member is handled before the early return, so it is acted on even if
                // Initialize has not reached the member setup.
                action(this.DisableGroups.PlayDisableGroup, this.FeatureDisabledOrDynamicFadingEnabledDisableGroupMember);
            }

            // SpectralShapeMembers is set late in Initialize, so null means the path arrays below
            // may not exist yet.
            if (this.SpectralShapeMembers == null)
            {
                return;
            }
            // The check on the flag sits inside the loop, so the loop runs but acts only when path
            // settings are not runtime adjustable.
            foreach (var member in this.SpectralShapeMembers.Union(this.PathConfigDisableGroupMembers)
                .Union(this.MovingPropagationDelayPathMembers.OfType<AsynchronousDisableGroupMember>())
                .Union(this.SuzukiFadingDisableGroupMembers.OfType<AsynchronousDisableGroupMember>())
                .Union(this.PathDelayTypeFixedDisableGroupMembers.OfType<AsynchronousDisableGroupMember>())
                .Union(this.PathDelayTypeMovingDisableGroupMembers.OfType<AsynchronousDisableGroupMember>())
                .Union(this.FaderCarrierFrequencyDisableGroupMembers.OfType<AsynchronousDisableGroupMember>()))
            {
                if (member != null && !runtimeAdjustablePathSettings)
                {
                    action(this.DisableGroups.PlayDisableGroup, member);
                }
            }

            // PathDisableGroupMembers is jagged, so each row is walked separately instead of going
            // through OfType.
            foreach (var members in this.PathDisableGroupMembers)
            {
                foreach (var member in members)
                {
                    if (member != null && !runtimeAdjustablePathSettings)
                    {
                        action(this.DisableGroups.PlayDisableGroup, member);
                    }
                }
            }
        }

        /// <summary>
        /// faderIndex indexes both the flat NonMultipathMP array and the first dimension of
        /// MovingPropagationDelayPathMembers. With channels {2,3}, emulator 1's first channel is 2.
        /// A true value adds the path's member to that group, and false removes it.
        /// </summary>
        protected virtual void OnPathIsMPChanged(bool mp, int faderIndex, int pathIndex)
        {
            if (mp)
            {
                this.DisableGroups.NonMultipathMPDisableGroups[faderIndex].Add(this.MovingPropagationDelayPathMembers[faderIndex, pathIndex]);
            }
            else
            {
                this.DisableGroups.NonMultipathMPDisableGroups[faderIndex].Remove(this.MovingPropagationDelayPathMembers[faderIndex, pathIndex]);
            }
        }

        /// <summary>
        /// A runtime-adjustable Tx antenna takes its rotation member out of the play group;
        /// otherwise the member is added back.
        /// </summary>
        protected virtual void OnTxIsRuntimeAdjustable(bool runtime, int emulatorIndex)
        {
            if (runtime)
            {
                this.DisableGroups.PlayDisableGroup.Remove(this.AntennaTxRotationAngleDisableGroupMembers[emulatorIndex]);
            }
            else
            {
                this.DisableGroups.PlayDisableGroup.Add(this.AntennaTxRotationAngleDisableGroupMembers[emulatorIndex]);
            }
        }

        /// <summary>
        /// Same as the Tx handler, for the emulator's Rx rotation-angle member.
        /// </summary>
        protected virtual void OnRxIsRuntimeAdjustable(bool runtime, int emulatorIndex)
        {
            if (runtime)
            {
                this.DisableGroups.PlayDisableGroup.Remove(this.AntennaRxRotationAngleDisableGroupMembers[emulatorIndex]);
            }
            else
            {
                this.DisableGroups.PlayDisableGroup.Add(this.AntennaRxRotationAngleDisableGroupMembers[emulatorIndex]);
            }
        }
    }
}

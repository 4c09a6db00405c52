/*
 * Plays endless runs frame by frame as a player would, through the jump and slide buttons, the
 * pause and back keys and the debug panel options. StartRun marks the profile as having played
 * once, starts the game at home, closes the day's check-in and presses the endless button. The
 * helpers after it build on StartRun: one skips the ingame tutorial, and another first saves a
 * chosen hero or companion on fresh data. Tests read the player, world and companion entities of
 * the game context and sometimes steer them directly, such as the ability token probability or the
 * stamina. They wait on the systems through collectors and RunWhile loops, each with a time limit.
 */
using System;
using System.IO;
using System.Linq;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

using static MinisRun.Tests.Game;

namespace MinisRun.Tests
{
    public class RunJobsTests
    {
        public RunJobsTests()
        {
            // Every test starts from its own data folder; StartRunWith starts yet another for each
            // pass of a loop.
            Game.FreshData();
        }

        // A run started from the home screen by a player who has played once, once today's
        // check-in is closed.
        static IngameHUD StartRun()
        {
            // The endless run is marked as played once before the world is built, so the start
            // reads that value.
            PlayerPrefs.SetInt(EndlessRunCountSaveDataSystem.ENDLESS_PLAYED_KEY, 1);
            // The frame loop and the contexts are reset so a run started again inside one test
            // begins with nothing left over.
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            PlayerLoop.Tick();
            SceneManager.LoadScene("homeScreen");
            // On this profile the home screen shows the day's check-in dialog, which is closed
            // before the endless button is pressed. RunUntilShown has already run the frame after
            // it appeared, so it can be tapped.
            RunUntilShown<CheckInDlgController>(1f).transform.Find("ButtonClose").GetComponent<MidenoGameActionButton>().OnPointerClick(new PointerEventData(EventSystem.current));
            Assert.IsType<HomeScreen>(Contexts.sharedInstance.uI.uIEntity.hUD.hud).OnEndlessButton();
            RunFor(0.5f);
            // Half a second after the press, the run's HUD must have replaced the home screen, or
            // the test fails.
            return Assert.IsType<IngameHUD>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
        }


        // The tutorial holds the hero before his first obstacle until he jumps.
        static void JumpAtTheTutorialStop(IngameHUD hud)
        {
            // The tutorial stop sets the world time scale to 0. Frames run until that happens, for
            // up to 10 s, and only then is the jump sent.
            RunWhile(() => Contexts.sharedInstance.game.worldEntity.worldTimeScale.scale > 0f, 10f);
            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            // A jump is a pointer down followed by a pointer up on the JumpButton component.
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));
        }

        /// <summary>
        /// Read anew on each use, so it follows the player of the current contexts after a restart.
        /// </summary>
        static Transform Hero => Contexts.sharedInstance.game.playerEntity.view.gameObject.transform;

        [Fact]
        public void TheHeroRunsWithTheWorldJumpsOnTheJumpButtonAndLandsOnThePlatforms()
        {
            IngameHUD hud = StartRun();
            GameContext game = Contexts.sharedInstance.game;
            RunFor(2f);

            float x = Hero.position.x;
            RunFor(1f);
            // The hero moves more than 1 unit in a second, so he is running with the world and
            // resting on a platform.
            Assert.True(Hero.position.x - x > 1f);
            Assert.True(game.playerEntity.hasGrounded);

            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            float groundY = Hero.position.y;
            jump.OnPointerDown(new PointerEventData(EventSystem.current));
            jump.OnPointerUp(new PointerEventData(EventSystem.current));
            RunFor(0.5f);
            Assert.True(game.playerEntity.hasJumping);
            // Half a second after the tap he is more than 2 units above where he stood.
            Assert.True(Hero.position.y > groundY + 2f);

            RunFor(4f);
            Assert.False(game.playerEntity.hasJumping);
            Assert.True(game.playerEntity.hasGrounded);
            // Four seconds later he is back at the height he started from, checked to one decimal,
            // and still alive.
            Assert.Equal(groundY, Hero.position.y, 1);
            Assert.False(game.playerEntity.isDead);
        }

        [Fact]
        public void ASecondJumpTapInTheAirJumpsAgainAndTheSlideButtonSlidesWhileHeld()
        {
            IngameHUD hud = StartRun();
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            RunFor(3f);
            var jump = hud.transform.Find("JumpButton").GetComponent<JumpButton>();
            var slide = hud.transform.Find("SlideButton").GetComponent<SlideButton>();
            var pointer = new PointerEventData(EventSystem.current);

            jump.OnPointerDown(pointer);
            jump.OnPointerUp(pointer);
            RunFor(0.2f);
            float firstJumpY = Hero.position.y;
            // The second tap comes 0.2 s after the first, while he is still in the air. It counts
            // as a second jump and lifts him more than 1 unit above the height he had reached.
            jump.OnPointerDown(pointer);
            jump.OnPointerUp(pointer);
            RunFor(0.3f);
            Assert.Equal(2, player.jumping.Quantity);
            Assert.True(Hero.position.y > firstJumpY + 1f);

            RunFor(4f);
            Assert.True(player.hasGrounded);
            slide.OnPointerDown(pointer);
            RunFor(0.5f);
            Assert.True(player.isSliding);
            // Holding slide sets the collider height to the slide size from the settings;
            // releasing it restores the normal size.
            Assert.Equal(SettingsService.SettingsSO.ColliderSlide.y, player.colliderSize.SizeY);
            slide.OnPointerUp(pointer);
            RunFor(0.2f);
            Assert.False(player.isSliding);
            Assert.Equal(SettingsService.SettingsSO.ColliderNormal.y, player.colliderSize.SizeY);
        }

        [Fact]
        public void PauseShowsThePauseScreenResumeCountsDownBackPausesAndResumesAndGivingUpEndsTheRun()
        {
            IngameHUD hud = StartRun();
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            // The tutorial stop is passed first, so pause is tested on a running world.
            JumpAtTheTutorialStop(hud);
            RunFor(2f);

            hud.transform.Find("IngameHUD/Pause/Button").GetComponent<UnityEngine.UI.Button>().OnPointerClick(new PointerEventData(EventSystem.current));
            PauseScreen pause = RunUntilShown<PauseScreen>(1f);
            float x = Hero.position.x;
            RunFor(1f);
            // While paused, time scale is 0, the hero stays put through a second of frames, and
            // the jump button is not interactable.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(x, Hero.position.x);
            Assert.False(hud.transform.Find("JumpButton").GetComponent<UnityEngine.UI.Button>().interactable);

            pause.OnResumePressed();
            RunFor(0.7f);
            Assert.False(pause.gameObject.activeInHierarchy);
            // Resume counts down before the world moves: after 0.7 s the pause screen is gone, the
            // counter shows 2 and the world is still paused. One second later it runs again.
            Assert.Equal("2", hud.transform.Find("PauseCounterShadow/PauseCounter").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.True(world.isPaused);
            RunFor(1f);
            Assert.False(world.isPaused);
            Assert.True(Hero.position.x > x);

            // Escape toggles pause: the first press shows the pause screen, and the second resumes
            // the world within two seconds.
            Input.PressKey(KeyCode.Escape);
            RunUntilShown<PauseScreen>(1f);
            Assert.True(world.isPaused);
            Input.PressKey(KeyCode.Escape);
            RunFor(2f);
            Assert.False(world.isPaused);

            Input.PressKey(KeyCode.Escape);
            // Giving up and confirming ends the run on the endless win screen within two seconds.
            RunUntilShown<PauseScreen>(1f).OnGiveUpPressed();
            RunUntilShown<GiveUpConfirmationPopup>(1f).OnYesPressed();
            RunUntilShown<EndlessWinScreen>(2f);
        }

        [Fact]
        public void AnAbilityTokenTheLevelSpawnsChargesTheCharactersAbilityWhenTheHeroRunsThroughIt()
        {
            JumpAtTheTutorialStop(StartRun());
            GameContext game = Contexts.sharedInstance.game;
            GameEntity player = game.playerEntity;
            RunFor(3f);
            // God mode keeps the hero alive while frames run until he meets a token.
            SROptions.Current.GodMode();
            // The chance the spots have gathered by now: the next ability spot turns into a token.
            game.worldEntity.ReplaceAbilityTokenSpawnProbability(1f);

            GameEntity token = null;
            // Frames run until the ability starts, for up to 30 s. The first token that gets a
            // view is kept, which shows that one was spawned.
            for (float t = 0; t < 30f && !player.isAbilityRun; t += PlayerLoop.FrameTime)
            {
                PlayerLoop.Tick();
                token ??= game.GetGroup(GameMatcher.CollectibleAbility).GetEntities().FirstOrDefault(e => e.hasView);
            }
            Assert.NotNull(token);
            Assert.True(player.isAbilityRun);
            // The default hero's ability is the Giant speed-up. It makes him bigger, puts the hulk
            // collider in as his trigger, makes him invulnerable and counts once in the run's
            // collection.
            Assert.Equal(AbilityType.GiantSpeedup, player.ability.AbilityType);
            Assert.True(player.hasSizeIncreased);
            Assert.Same(player.hulkBehaviourViewLink.Component.HulkCollider, player.mainTriggerCollider.Collider);
            Assert.True(player.invulnerability.TimeLeft > 0f);
            Assert.Equal(1, player.endlessAbilityCollectionDictionary.Map["Giant"]);

            // The Giant smashes the obstacles it runs into.
            ICollector<GameEntity> smashed = game.CreateCollector(GameMatcher.ObstacleDestroyed);
            // The collector gathers the ObstacleDestroyed entities from its creation onward.
            // Frames run until one comes, for at most the ability's duration.
            RunWhile(() => smashed.count == 0, player.abilityDuration.Duration);
            Assert.NotEmpty(smashed.collectedEntities);
            Assert.NotEmpty(game.GetEntitiesWithAsset("HulkExplosion"));
        }

        // A run past the ingame tutorial, with the world's own stage 1 speed.
        static GameContext StartRunPastTheTutorial()
        {
            // The tutorial progress is saved before the start so the run begins past the ingame
            // tutorial, with no stop that holds the world.
            PlayerPrefs.SetInt(TutorialIngameSaveProgressSystem.progressKey, 3);
            StartRun();
            RunFor(3f);
            return Contexts.sharedInstance.game;
        }

        static float DistanceRunIn(float seconds)
        {
            // Distance is taken from the hero's view transform.
            float x = Hero.position.x;
            RunFor(seconds);
            return Hero.position.x - x;
        }

        [Fact]
        public void TheGiantIsBiggerAndFasterForItsDurationAndBackToNormalAfter()
        {
            GameContext game = StartRunPastTheTutorial();
            GameEntity player = game.playerEntity;
            // No ability token starts it again meanwhile.
            game.worldEntity.ReplaceAbilityTokenSpawnProbability(-100f);
            float normal = DistanceRunIn(1f);

            SROptions.Current.ActivateAbility();
            PlayerLoop.Tick();
            // Worked: with factor f the hero covers (1 + f) times the normal second's distance,
            // checked to the nearest unit. For example, 9 units at normal speed and f 0.5 give
            // 13.5.
            float factor = player.abilityGiantSpeedup.Factor;
            Assert.Equal((1f + factor) * normal, DistanceRunIn(1f), 0);
            // During the ability the Giant is scaled to 1.6 and runs on the clouds.
            Assert.Equal(1.6f, Hero.localScale.x, 2);
            Assert.True(player.hasOnClouds);

            // Once the ability ends, within 10 s, the speed-up, the size increase and the clouds
            // are all removed and the scale is back to 1.
            RunWhile(() => player.isAbilityRun, 10f);
            Assert.False(player.hasSpeedUp || player.hasSizeIncreased || player.hasOnClouds);
            Assert.Equal(Vector3.one, Hero.localScale);
        }

        [Fact]
        public void BensAbilityPullsTheCoinsInRangeToHimAndLightsHisHeadlightUntilItEnds()
        {
            // StartRunWith builds new contexts, so the game context and the player are read only
            // after it.
            StartRunWith(CharacterFirstSelectedSaveDataSystem.selectKey, (int)MidenoCharactorType.Ben);
            GameContext game = Contexts.sharedInstance.game;
            GameEntity player = game.playerEntity;
            // No ability token that the magnet pulls in starts it again meanwhile.
            game.worldEntity.ReplaceAbilityTokenSpawnProbability(-100f);
            GameObject headlight = Hero.Find("Headlight").gameObject;
            Assert.False(headlight.activeSelf);
            SROptions.Current.ActivateAbility();
            // The next coin the level spawned ahead of him: it stays put until the magnet reaches it.
            GameEntity coin = game.GetGroup(GameMatcher.CollectibleData).GetEntities().Where(e => e.isEnabled && e.collectibleData.Type == CollectibleType.GoldCoin && e.position.Value.x > Hero.position.x)
                .OrderBy(e => e.position.Value.x).First();
            Vector3 spawned = coin.position.Value;
            int coins = game.worldEntity.coins.Value;
            // Frames run until the coin first moves, for up to 5 s. The test then checks two
            // things: the coin moved towards the hero, to a smaller x, and the hero was within the
            // magnet's distance of where it spawned.
            RunWhile(() => coin.position.Value == spawned, 5f);
            Assert.True(coin.position.Value.x < spawned.x);
            Assert.True(Vector3.Distance(spawned, Hero.position) < player.magnetized.MagnetDistance);
            // The headlight is on while the magnet runs.
            Assert.True(headlight.activeSelf);

            // Collected: it leaves the level.
            RunWhile(() => coin.isEnabled, 2f);
            // Collecting the coin adds to the run's coin count.
            Assert.True(game.worldEntity.coins.Value > coins);
            // Once the ability ends, within its duration, the magnet is removed and the headlight
            // is off.
            RunWhile(() => player.isAbilityRun, player.abilityDuration.Duration);
            Assert.False(player.hasMagnetized);
            Assert.False(headlight.activeSelf);
        }

        [Fact]
        public void AHeldSlidePassesUnderACeilingObstacleWithoutLosingStamina()
        {
            GameContext game = StartRunPastTheTutorial();
            game.worldEntity.ReplaceAbilityTokenSpawnProbability(-100f);
            // A ceiling obstacle is placed by hand 5 units ahead of the hero, so the test does not
            // depend on where the level puts one.
            var ceiling = new LevelElementData { AssetName = "ObstacleCeiling", Position = new Vector3(Hero.position.x + 5f, -1.2f, 0f) };
            ceiling.Obstacle.IsEnabled = true;
            ceiling.Obstacle.ObstacleType = ObstacleType.Ceiling;
            game.CreateLevelElement(ceiling, false);
            float stamina = game.playerEntity.stamina.Value;

            var slide = UnityEngine.Object.FindObjectOfType<SlideButton>();
            slide.OnPointerDown(new PointerEventData(EventSystem.current));
            // The slide is held for one second. He must end more than a unit past the ceiling,
            // with his stamina unchanged and no longer sliding after the release.
            RunFor(1f);
            slide.OnPointerUp(new PointerEventData(EventSystem.current));
            RunFor(0.2f);
            Assert.True(Hero.position.x > ceiling.Position.x + 1f);
            Assert.Equal(stamina, game.playerEntity.stamina.Value);
            Assert.False(game.playerEntity.isSliding);
        }

        [Fact]
        public void TheFairysTargetTurnsIntoCandiesThatRaiseTheScoreWhenRunThrough()
        {
            // Character 1 is saved as unlocked and selected before the start, so the run begins
            // with that hero.
            PlayerPrefs.SetInt("CharUnlockData1", 1);
            PlayerPrefs.SetInt(CharacterFirstSelectedSaveDataSystem.selectKey, 1);
            GameContext game = StartRunPastTheTutorial();
            // The collectors gather the entities marked ChangeIntoCandies and ScoreToken from here
            // on.
            ICollector<GameEntity> changed = game.CreateCollector(GameMatcher.ChangeIntoCandies);
            ICollector<GameEntity> sweets = game.CreateCollector(GameMatcher.ScoreToken);
            SROptions.Current.ActivateAbility();
            for (float t = 0; t < 5f && changed.count == 0; t += PlayerLoop.FrameTime)
            {
                // Score tokens are cleared before every frame until the change happens, so only
                // those spawned in the frame of the change remain.
                sweets.ClearCollectedEntities();
                PlayerLoop.Tick();
            }

            // The obstacle is gone, and the candies stand in its place.
            Assert.False(changed.collectedEntities.Single().isEnabled);
            GameEntity[] candies = sweets.collectedEntities.ToArray();
            // The obstacle gives exactly five candies, one of each kind, in this fixed order.
            Assert.Equal(new[] { CollectibleType.ScoreJelly, CollectibleType.ScoreIceCream, CollectibleType.ScoreCake, CollectibleType.ScoreFruit, CollectibleType.ScoreCandy }, candies.Select(e => e.collectibleData.Type));
            int score = game.worldEntity.score.Value;
            RunFor(3f);
            Assert.All(candies, c => Assert.False(c.isEnabled));
            // Running through the candies raises the score by at least 10 each: five candies give
            // at least 50.
            Assert.True(game.worldEntity.score.Value >= score + 10 * candies.Length);
        }

        [Fact]
        public void TheSelectedDragonChargesDuringTheRunAndItsBlastClearsTheObstaclesAhead()
        {
            // The Dragon is saved as the selected companion before the start.
            PlayerPrefs.SetInt(CompanionSelectedSaveDataSystem.selectKey, (int)MidenoComponionType.Dragon);
            JumpAtTheTutorialStop(StartRun());
            GameContext game = Contexts.sharedInstance.game;
            GameEntity dragon = game.companionEntity;
            Assert.True(dragon.isAbilityDragonBlast);
            RunFor(3f);
            SROptions.Current.GodMode();
            // Frames run while the charge stays full, for up to 3 s. Once it drops, the timer must
            // count down over the next half second.
            RunWhile(() => dragon.abilityChargingProgress.PercentCharged >= 1f, 3f);
            float timer = dragon.abilityTimer.TimeLeft;
            RunFor(0.5f);
            Assert.True(dragon.abilityTimer.TimeLeft < timer);

            // The charge completed (the debug way sets the timer to its end) with obstacles just ahead.
            Func<GameEntity, bool> ahead = e => e.hasView && e.view.gameObject.transform.position.x > Hero.position.x + 10f &&
                                               e.view.gameObject.transform.position.x < Hero.position.x + 16f;
            // Waits, for up to 20 s, until the charge is not full and an obstacle's view is
            // between 10 and 16 units ahead of the hero.
            RunWhile(() => (dragon.abilityChargingProgress.PercentCharged >= 1f || !game.GetGroup(GameMatcher.Obstacle).GetEntities().Any(ahead)), 20f);
            // Created just before the trigger, so it gathers only the Erupt entities of this
            // blast.
            ICollector<GameEntity> blasted = game.CreateCollector(GameMatcher.Erupt);
            SROptions.Current.TriggerCompanionAbility();
            PlayerLoop.Tick();
            // Triggering sets the charge to full and detaches the Dragon from the hero.
            Assert.Equal(1f, dragon.abilityChargingProgress.PercentCharged);
            Assert.False(dragon.isPlayerAttached);

            RunFor(dragon.abilityDuration.Duration);
            // After the blast the charge is 0, the timer has restarted close to the full charging
            // time, and the Dragon is back on the hero.
            Assert.Equal(0f, dragon.abilityChargingProgress.PercentCharged);
            Assert.True(dragon.abilityTimer.TimeLeft > dragon.abilityChargingTime.ChargingTime - 1f);
            Assert.True(dragon.isPlayerAttached);
            Assert.NotEmpty(blasted.collectedEntities);
        }

        // A run past the ingame tutorial with the hero or companion saved as selected.
        static IngameHUD StartRunWith(string selectKey, int id)
        {
            // A fresh data folder on every call, so each pass of the hero and companion loops
            // saves its choice on empty data.
            Game.FreshData();
            PlayerPrefs.SetInt(selectKey, id);
            StartRunPastTheTutorial();
            // God mode keeps the hero alive through the ability and the frames that follow.
            SROptions.Current.GodMode();
            return Assert.IsType<IngameHUD>(Contexts.sharedInstance.uI.uIEntity.hUD.hud);
        }

        [Fact]
        public void EachHerosAbilityStartsWhatItsSystemsSetAndTheOnesThatHitObstaclesClearThem()
        {
            // The effect each ability's own systems leave where the hero meets the obstacles (the slide sprays the firefighter's water).
            var heroes = new (MidenoCharactorType hero, Func<GameEntity, bool> started, string effect)[]
            {
                (MidenoCharactorType.Ben, p => p.hasMagnetized && p.hasSpeedUp, "MagnetoExplosion"),
                (MidenoCharactorType.Hank, p => p.mainTriggerCollider.Collider == p.hankAbilityBehaviourViewLink.Component.TriggerCollider, "HankExplosionEffect"),
                (MidenoCharactorType.HawaiiHank, p => p.isFlying && p.surferBehaviourViewLink.Component.gameObject.activeSelf, null),
                (MidenoCharactorType.AgentAngela, p => p.isFlying && p.hasAbilityObstacleRange, "AgentExplosionEffect"),
                (MidenoCharactorType.FiremanGinger, p => p.mainCollider.Collider == p.firefighterBehaviourViewLink.Component.RegularCollider, "Abilities/HankSurfer/WaterSplashEffect"),
            };
            // Exceptions from every hero's systems are counted over the whole loop and checked
            // once at the end.
            int exceptions = 0;
            Application.LogCallback onLog = (line, stack, type) => exceptions += type == LogType.Exception ? 1 : 0;
            Application.logMessageReceived += onLog;
            foreach (var (hero, started, effect) in heroes)
            {
                IngameHUD hud = StartRunWith(CharacterFirstSelectedSaveDataSystem.selectKey, (int)hero);
                GameContext game = Contexts.sharedInstance.game;
                GameEntity player = game.playerEntity;
                SROptions.Current.ActivateAbility();
                // One frame after the debug option, the hero's ability systems have set what that
                // hero's check looks for.
                PlayerLoop.Tick();
                Assert.True(started(player), hero.ToString());

                // The slide stays held for the rest of the pass.
                hud.transform.Find("SlideButton").GetComponent<SlideButton>().OnPointerDown(new PointerEventData(EventSystem.current));
                // Frames run until the effect's asset appears, for at most the ability's duration.
                // For the hero with no effect (null), no frames run and the check passes.
                RunWhile(() => effect != null && game.GetEntitiesWithAsset(effect).Count == 0, player.abilityDuration.Duration);
                Assert.True(effect == null || game.GetEntitiesWithAsset(effect).Count > 0, hero.ToString());
            }
            Application.logMessageReceived -= onLog;
            Assert.Equal(0, exceptions);
        }

        [Fact]
        public void EachCompanionsAbilityGoesOffWhenTriggered()
        {
            // Declared before the table so that the Unicorn's check reads the collector each pass
            // creates.
            ICollector<GameEntity> assets = null;
            var companions = new (MidenoComponionType companion, Func<GameEntity, GameEntity, bool> done)[]
            {
                (MidenoComponionType.Unicorn, (c, p) => assets.collectedEntities.Any(e => e.asset.name is "LevelElements/MagnetCollectible" or "LevelElements/UpgradeScoreToken")),
                (MidenoComponionType.HappyFace, (c, p) => p.hasSpeedUp && p.hasOnClouds && !c.isPlayerAttached),
                (MidenoComponionType.HappyCloud, (c, p) => p.hasInvulnerability && c.abilityChargingProgress.PercentCharged == 1f),
            };
            foreach (var (companion, done) in companions)
            {
                StartRunWith(CompanionSelectedSaveDataSystem.selectKey, (int)companion);
                GameContext game = Contexts.sharedInstance.game;
                // Created before the trigger, so it gathers the assets spawned from then on. The
                // Unicorn passes if one of them is a magnet or an upgrade score token.
                assets = game.CreateCollector(GameMatcher.Asset);
                SROptions.Current.TriggerCompanionAbility();
                // Each check gets up to 3 s to come true, and then it is asserted with the
                // companion's name.
                RunWhile(() => !done(game.companionEntity, game.playerEntity), 3f);
                Assert.True(done(game.companionEntity, game.playerEntity), companion.ToString());
            }
        }

        static void RunUntilStage(int stage)
        {
            GameEntity world = Contexts.sharedInstance.game.worldEntity;
            // Waits up to 30 s for the endless stage id to equal the one given, and fails if it
            // never does.
            RunWhile(() => world.endlessCurrentStage.StageId != stage, 30f);
            Assert.Equal(stage, world.endlessCurrentStage.StageId);
        }

        [Fact]
        public void EndlessStagesFollowOneAnotherThroughTunnelsFasterEachTimeAndTheLandSkinChanges()
        {
            // A profile past the ingame tutorial, at the trophy level where a second land is open.
            PlayerPrefs.SetInt(TutorialIngameSaveProgressSystem.progressKey, 3);
            PlayerPrefs.SetInt(TrophyProgressionLevelSaveDataSystem.TROPHY_LEVEL_SAVE_KEY, 1);
            StartRun();
            GameContext game = Contexts.sharedInstance.game;
            GameEntity world = game.worldEntity;
            string firstLand = world.missionData.MissionData.Worldskin;
            // Past the intro, which ends its own god mode. The first stage after the tutorial is 1.
            RunFor(3f);
            SROptions.Current.GodMode();
            // No ability token comes: the Giant's speed-up would add to the stage's speed.
            world.ReplaceAbilityTokenSpawnProbability(-100f);
            Assert.Equal(1, world.endlessCurrentStage.StageId);
            float x = Hero.position.x;
            RunFor(1f);
            // At stage 1 the hero covers 9 units in a second, checked to the nearest unit; at
            // stage 2 he covers 10.
            Assert.Equal(9f, Hero.position.x - x, 0);

            RunUntilStage(2);
            // 1.5 s pass after the stage starts before the speed is measured.
            RunFor(1.5f);
            x = Hero.position.x;
            RunFor(1f);
            Assert.Equal(10f, Hero.position.x - x, 0);

            // From stage 2 on, each next stage comes through the tunnel, in the other land.
            RunUntilStage(-1);
            // While stage -1 runs, the world skin suffix is the tunnel's.
            RunFor(0.5f);
            Assert.Equal("_Tunnel", world.newWorldSkin.WorldSuffix);
            RunUntilStage(3);
            RunFor(1.5f);
            string land = world.newWorldSkin.WorldSuffix;
            // Stage 3 is in another land: its suffix is neither the first land's nor the tunnel's,
            // and one of its platforms has been spawned with a view.
            Assert.NotEqual(firstLand, land);
            Assert.NotEqual("_Tunnel", land);
            Assert.Contains(game.GetGroup(GameMatcher.Platform).GetEntities(), e => e.asset.name == "LevelElements/Platform" + land && e.hasView);
        }

        [Fact]
        public void TheStartedRunLogNamesTheLandTheRunIsIn()
        {
            // At the trophy level where a second land is open, the run's land is drawn at start.
            PlayerPrefs.SetInt(TrophyProgressionLevelSaveDataSystem.TROPHY_LEVEL_SAVE_KEY, 1);
            // The console's error stream is captured only while the run starts, then restored; the
            // start event is looked for in what was written.
            var log = new StringWriter();
            TextWriter stderr = Console.Error;
            Console.SetError(log);
            StartRun();
            Console.SetError(stderr);
            // The land drawn is Skyscrapers, since FreshData seeds the random draws with the same
            // value every time.
            Assert.Equal("SkyscrapersBg", Contexts.sharedInstance.game.worldEntity.missionData.MissionData.Background);
            Assert.Contains("event started run Skyscrapers ", log.ToString());
        }

        [Fact]
        public void TheHudsCoinCounterShowsTheCoinsOfTheRun()
        {
            IngameHUD hud = StartRun();
            RunFor(4f);
            int coins = Contexts.sharedInstance.game.worldEntity.coins.Value;
            Assert.True(coins > 0);
            var counter = hud.transform.Find("IngameHUD/Coins/CoinsText").GetComponent<TMPro.TextMeshProUGUI>();
            // The counter shows the run's coins grouped by spaces, in the same form NumbersHelper
            // gives them.
            Assert.Equal(NumbersHelper.GetNumberSplitedBySpaces(coins), counter.text);
        }

        [Fact]
        public void AnObstacleHitCostsStaminaAndWithNoneLeftTheHeroDiesAndTheEndFlowStarts()
        {
            JumpAtTheTutorialStop(StartRun());
            GameEntity player = Contexts.sharedInstance.game.playerEntity;
            float start = player.stamina.Value;
            // Frames run until the first hit lowers stamina, for up to 30 s; that hit takes 25.
            RunWhile(() => player.stamina.Value >= start, 30f);
            Assert.Equal(start - 25, player.stamina.Value);
            Assert.True(player.hasInvulnerability);
            // The hit also makes him invulnerable and slows the world below the base speed.
            Assert.True(Contexts.sharedInstance.game.worldEntity.world.Speed < SettingsService.SettingsSO.BaseSpeed);
            Assert.False(player.isDead);

            // A hero with one hit left.
            RunFor(2f);
            // After 2 s the invulnerability has worn off, so the next hit counts.
            Assert.False(player.hasInvulnerability);
            // With 25 stamina left, one more hit brings it to 0 or below and kills him. He dies
            // from the hit, not by falling under the screen.
            player.ReplaceStamina(25);
            RunWhile(() => !player.isDead, 30f);
            Assert.True(player.isDead);
            Assert.False(player.isUnderTheScreen);
            Assert.True(player.stamina.Value <= 0);

            RunFor(3f);
            // Three seconds after the death, the screen offering to restore the hero is shown.
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<RestorePlayerScreen>());
        }
    }
}

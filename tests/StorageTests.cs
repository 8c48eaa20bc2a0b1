/*
 * Checks the global and local storage helpers. Each supported type written under one key to both
 * comes back separately from each, and AStorableObject objects are read back by their own key
 * until cleared. Unsupported types throw. Assert.Throws<Exception> matches only that exact type,
 * not a subclass.
 */
using System;
using Zenvatix.SimplSharp;
using Xunit;

namespace ZencontrolTests
{
    public class StorageTests
    {
        public class Scene : AStorableObject
        {
            public Scene(string key) : base(key) { }

            public ushort Level { get; set; }
        }

        private readonly CrestronGlobalStorageHelper _global = new CrestronGlobalStorageHelper();
        private readonly CrestronLocalStorageHelper _local = new CrestronLocalStorageHelper();

        /// <summary>
        /// Different values go under the same key into both stores before either is read, which
        /// shows the two are kept apart.
        /// </summary>
        private void RoundTrip<T>(string key, T globalValue, T localValue)
        {
            _global.Set(key, globalValue);
            _local.Set(key, localValue);

            Assert.Equal(globalValue, _global.Get<T>(key));
            Assert.Equal(localValue, _local.Get<T>(key));
        }

        [Fact]
        public void EachSupportedTypeRoundTripsGlobalAndLocalApart()
        {
            RoundTrip("int", -5, 7);
            RoundTrip("uint", 5u, uint.MaxValue);
            RoundTrip("string", "global", "local");
            RoundTrip("bool", true, false);
            RoundTrip("double", 1.5, -2.25);
            RoundTrip("long", long.MinValue, 3L);
            RoundTrip("ulong", ulong.MaxValue, 4UL);
            RoundTrip("bytes", new byte[] { 1, 2 }, new byte[] { 3 });
            RoundTrip("date", new DateTime(2026, 12, 10, 13, 0, 0), new DateTime(2025, 1, 2, 3, 4, 5));
        }

        [Fact]
        public void AStorableObjectRoundTripsAsJsonUnderItsKeyUntilCleared()
        {
            // Set takes the object alone and files it under its StoreKey, lounge here, in each
            // store.
            _global.Set(new Scene("lounge") { Level = 200 });
            _local.Set(new Scene("lounge") { Level = 100 });

            Scene lounge = _global.Get<Scene>("lounge");
            Assert.Equal("lounge", lounge.StoreKey);
            Assert.Equal(200, lounge.Level);
            Assert.Equal(100, _local.Get<Scene>("lounge").Level);

            _global.Clear("lounge");
            Assert.Null(_global.Get<Scene>("lounge"));
            // After Clear, Get returns null rather than throwing, but clearing the same key again
            // throws.
            Assert.Throws<Exception>(() => _global.Clear("lounge"));
        }

        [Fact]
        public void UnsupportedTypesAreRefused()
        {
            Assert.Throws<InvalidOperationException>(() => _global.Set("float", 1.5f));
            // A storable object passed with a separate key is refused with
            // InvalidOperationException, unlike the keyless Set used above.
            Assert.Throws<InvalidOperationException>(() => _local.Set("scene", new Scene("scene")));
            Assert.Throws<Exception>(() => _local.Get<float>("float"));
        }
    }
}

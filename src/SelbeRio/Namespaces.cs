namespace SelbeRio.Utils
{
}

namespace SelbeRio.ScreenManageSystem
{
}

namespace SelbeRio.AnalyticsSystem
{
}

namespace SelbeRio.GameData
{
}

namespace SelbeRio.Visual.ParticleSystem
{
}

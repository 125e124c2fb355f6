public interface EnvironmentListener
{
    void OnEnvironmentChanged(float sunlightIntensity);
}

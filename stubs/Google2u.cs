// Stand-in for Google2u (Google Sheets to Unity): the interfaces its generated data classes implement.
namespace Google2u
{
    public interface IGoogle2uRow
    {
    }

    public interface IGoogle2uDB
    {
    }
}

/*
 * Checks that EnumViewer, given an enum type, lists each value with its description or, if it has
 * none, its name, and lists nothing when no type is set.
 */
using Talletro.Shared.Models;
using Xunit;

namespace Talletro.Shared.Tests
{
    public class EnumViewerTests
    {
        [Fact]
        public void ListsValuesWithDescription()
        {
            var items = new EnumViewer { EnumType = typeof(PageType) }.ToList();

            // Value holds the enum value itself, boxed, hence the object array.
            Assert.Equal(new object[] { PageType.Undefined, PageType.Page, PageType.Separator }, items.Select(item => item.Value));
            Assert.Equal(new[] { "정의되지 않음", "페이지", "메뉴 구분자" }, items.Select(item => item.Display));
        }

        [Fact]
        public void NamesWithoutDescription_NothingWithoutEnumType()
        {
            Assert.Equal(new[] { "Unchanged", "Added", "Deleted", "Modified", "Changed" }, new EnumViewer { EnumType = typeof(ModelState) }.Select(item => item.Display));
            Assert.Empty(new EnumViewer());
        }
    }
}

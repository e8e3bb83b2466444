/*
 * Exercises the generic repository through two small entity types, Book and Shelf, stored in the
 * shared jasmin.jdb file, and then LiteDbContext on a separately named file. Each repository test
 * gets an emptied Books from EmptyBooks, writes through it, and often reads back through a fresh
 * Books or Shelves, so the assertions see what another instance finds in the file. Titles are
 * sorted before comparison because the tests expect no particular order from GetAllAsync. The last
 * test deletes named.jdb first so the record it reads back is the only one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using jasmin.api.system.data.litedb;
using Xunit;

namespace jasmin.api.tests
{
    public class Book : model.BaseClass
    {
        public string Title { get; set; }
    }

    public class Books : BaseClass<Book>
    {
    }

    public class Shelf : model.BaseClass
    {
        public string Name { get; set; }
    }

    public class Shelves : BaseClass<Shelf>
    {
    }

    /// <summary>
    /// Every repository opens jasmin.jdb in the working directory, so the tests stay in this one
    /// class, which xunit runs in turn, and each starts from RemoveAllAsync.
    /// </summary>
    public class BaseClassTests
    {
        /// <summary>
        /// Clears the collection before returning, so checks such as Assert.Single never count
        /// books left by an earlier test in the shared file.
        /// </summary>
        private async Task<Books> EmptyBooks()
        {
            var books = new Books();
            await books.RemoveAllAsync();
            return books;
        }

        [Fact]
        public async Task AddAsync_FillsAnEmptyId_And_AddRangeAsync_StoresEach()
        {
            var books = await EmptyBooks();
            var book = new Book { Title = "one" };

            Assert.True(await books.AddAsync(book));
            Assert.NotEqual(Guid.Empty, book.Id);
            Assert.True(await books.AddRangeAsync(new List<Book> { new Book { Title = "two" }, new Book { Title = "three" } }));

            // Sorting alphabetically makes the expected order one, three, two rather than the
            // order of insertion.
            var titles = (await new Books().GetAllAsync()).Select(x => x.Title).OrderBy(x => x);
            Assert.Equal(new[] { "one", "three", "two" }, titles);
        }

        [Fact]
        public async Task GetByIdAsync_FindsTheBook_And_GivesNullForAnUnknownId()
        {
            var books = await EmptyBooks();
            var book = new Book { Title = "one" };
            await books.AddAsync(book);

            Assert.Single(await books.GetAllAsync());
            Assert.Equal("one", (await books.GetByIdAsync(book.Id)).Title);
            // A freshly generated Guid matches no stored book, so the lookup is expected to give
            // null instead of throwing.
            Assert.Null(await books.GetByIdAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task UpdateAsync_StoresTheChange_And_GivesFalseForAnUnknownId()
        {
            var books = await EmptyBooks();
            var book = new Book { Title = "one" };
            await books.AddAsync(book);

            book.Title = "changed";
            Assert.True(await books.UpdateAsync(book));
            Assert.Equal("changed", (await new Books().GetByIdAsync(book.Id)).Title);
            // An Id that was never added must give false, and the Single check that follows shows
            // the failed update inserted nothing.
            Assert.False(await books.UpdateAsync(new Book { Id = Guid.NewGuid(), Title = "none" }));
            Assert.Single(await books.GetAllAsync());
        }

        [Fact]
        public async Task UpdateRangeAsync_ThroughTheInterface_StoresEveryChange()
        {
            // Typed as the interface so the calls go through IBaseClass<Book>; the update below
            // can only match stored books if these same objects kept the Ids they had when added.
            IBaseClass<Book> books = await EmptyBooks();
            var list = new List<Book> { new Book { Title = "one" }, new Book { Title = "two" } };
            await books.AddRangeAsync(list);

            list.ForEach(x => x.Title += "!");
            Assert.True(await books.UpdateRangeAsync(list));
            var titles = (await new Books().GetAllAsync()).Select(x => x.Title).OrderBy(x => x);
            Assert.Equal(new[] { "one!", "two!" }, titles);
        }

        [Fact]
        public async Task RemoveByIdAsync_RemovesTheBook_And_GivesFalseForAnUnknownId()
        {
            var books = await EmptyBooks();
            var book = new Book { Title = "one" };
            await books.AddRangeAsync(new List<Book> { book, new Book { Title = "two" } });

            Assert.True(await books.RemoveByIdAsync(book.Id));
            Assert.False(await books.RemoveByIdAsync(Guid.NewGuid()));
            Assert.Equal("two", Assert.Single(await new Books().GetAllAsync()).Title);
        }

        [Fact]
        public async Task RemoveRangeAsync_And_RemoveAllAsync_RemoveTheirBooks()
        {
            var books = await EmptyBooks();
            var list = new List<Book> { new Book { Title = "one" }, new Book { Title = "two" } };
            await books.AddRangeAsync(list);
            await books.AddAsync(new Book { Title = "three" });

            // Removing the two listed books must leave only the one added on its own.
            Assert.True(await books.RemoveRangeAsync(list));
            Assert.Equal("three", Assert.Single(await new Books().GetAllAsync()).Title);
            Assert.True(await books.RemoveAllAsync());
            Assert.Empty(await new Books().GetAllAsync());
        }

        [Fact]
        public async Task RepositoriesOfTwoEntityTypes_ShareTheDefaultFile()
        {
            var books = await EmptyBooks();
            var shelves = new Shelves();
            // Shelves is emptied here because EmptyBooks clears books only.
            await shelves.RemoveAllAsync();

            await books.AddAsync(new Book { Title = "one" });
            await shelves.AddAsync(new Shelf { Name = "top" });
            await books.AddAsync(new Book { Title = "two" });

            // Two books despite the shelf written between them, so each entity type keeps its own
            // collection within the one file.
            Assert.Equal(2, (await new Books().GetAllAsync()).Count);
            Assert.Equal("top", Assert.Single(await new Shelves().GetAllAsync()).Name);
        }

        [Fact]
        public void LiteDbContext_OpensTheNamedFile_ForEveryContextOnIt()
        {
            // File.Delete does not throw when the file is absent, and starting without it lets
            // Single() find exactly the one inserted book.
            File.Delete("named.jdb");
            new LiteDbContext("named.jdb").Database.GetCollection<Book>().Insert(new Book { Title = "one" });

            Assert.True(File.Exists("named.jdb"));
            Assert.Equal("one", new LiteDbContext("named.jdb").Database.GetCollection<Book>().FindAll().Single().Title);
        }
    }
}

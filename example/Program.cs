using System;
using System.Linq;
using example;

// Adds each command-line argument as an item, then lists every stored item of jasmin.jdb.
var items = new Items();
await items.AddRangeAsync(args.Select(x => new Item { Text = x }).ToList());
foreach (var item in await items.GetAllAsync())
{
    Console.WriteLine($"{item.Id} {item.Text}");
}

namespace example
{
    public class Item : jasmin.model.BaseClass
    {
        public string Text { get; set; }
    }

    public class Items : jasmin.api.BaseClass<Item>
    {
    }
}

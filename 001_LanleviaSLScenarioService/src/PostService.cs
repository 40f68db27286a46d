/*
 * Implements the post contract over an in-memory tree of users, each holding posts that hold
 * comments, seeded in the constructor. Lookups chain downward: GetPostByID resolves the user
 * through GetPostsByName, and both comment operations resolve the post through GetPostByID, so a
 * bad name or post ID fails at the shallowest level. Matching uses exact, case-sensitive string or
 * integer equality. Missing or ambiguous matches surface as exceptions rather than null results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlevia.SLScenario.Service
{
    public class PostService : IPostService
    {
        /// <summary>
        /// The only store; it lives as long as this service instance. AddComment adds comments to
        /// it, and nothing here removes or persists entries.
        /// </summary>
        private List<User> users;
        public PostService()
        {
            // Seeds two users with five posts. Post IDs 1 to 5 and comment IDs 1 to 11 are unique
            // across the whole tree, though post lookups search only within one user.
            users = new List<User>() {new User(){ID =1,Name="Lanlevia",Age=28,Desc="Administator",
                                        Posts = new List<Post>(){new Post(){ID=1,
                                                                      Content="111",
                                                                      Comments =new List<Comment>(){ new Comment(){ID=1,Author="XiaoWang",Desc="Good."},
                                                                                                     new Comment(){ID=2,Author="XiaoLi",Desc="Not good."},
                                                                                                     new Comment(){ID=3,Author="XiaoZhang",Desc="I like it."}
                                                                      }
                                                                    },
                                                                    new Post(){ID=2,
                                                                      Content="222",
                                                                      Comments =new List<Comment>(){ new Comment(){ID=4,Author="LaoWang",Desc="Give me code."},
                                                                                                     new Comment(){ID=5,Author="LaoLi",Desc="Thanks."}        
                                                                      }
                                                                    }                   
                                        }
                                      },               
                                      new User(){ID =2,Name="Zhang3",Age=30,Desc="TeamLeader",
                                        Posts = new List<Post>(){new Post(){ID=3,
                                                                      Content="333",
                                                                      Comments =new List<Comment>(){ new Comment(){ID=6,Author="XiaoLi",Desc="Sofa."},
                                                                                                     new Comment(){ID=7,Author="LaoLi",Desc="Great job."}                                                                        
                                                                       }
                                                                    },
                                                                    new Post(){ID=4,
                                                                      Content="444",
                                                                      Comments =new List<Comment>(){ new Comment(){ID=8,Author="Coder",Desc="Expect next version."}
                                                                       }
                                                                    },
                                                                    new Post(){ID=5,
                                                                      Content="555",
                                                                      Comments =new List<Comment>(){ new Comment(){ID=9,Author="Oh",Desc="Thinking.."},
                                                                                                     new Comment(){ID=10,Author="Oh",Desc="I love .NET."},
                                                                                                     new Comment(){ID=11,Author="Coder",Desc="Thank you."}                                                                        
                                                                      }
                                                                    }                   
                                        }
                                      }
                                    };
        }

        public List<User> GetAllUsers()
        {
            // Returns the live list rather than a copy, so a caller that changes it changes the
            // store.
            return users;
        }
        public List<Post> GetPostsByName(string name)
        {
            // Single throws if no user has this name or if two do, so names must stay unique for
            // lookups to work.
            User tmpUser = users.Where(u => u.Name == name).Single();
            return tmpUser.Posts;
        }
        public Post GetPostByID(string name, string post)
        {
            // The post segment arrives as URI text, and int.Parse throws on null, non-numeric or
            // out-of-range input such as "abc" before any user lookup runs.
            int postID = int.Parse(post);
            // The ID is searched only among this user's posts, so asking the first user for post 3
            // throws even though post 3 exists under the second user.
            return GetPostsByName(name).Where(p => p.ID == postID).Single();
        }
        /// <summary>
        /// Authors are not unique within a post, so the first comment by this author is answered.
        /// </summary>
        public Comment GetCommentByAuthor(string name, string post, string author)
        {
            // First throws when the author has no comment on the post. For example, on post 5 an
            // author with comments 9 and 10 gets comment 9.
            return GetPostByID(name, post).Comments.Where(c => c.Author == author).First();
        }
        public Comment AddComment(string name, string post, Comment comment)
        {
            // The comment is appended as received, with whatever ID it carries; nothing here
            // assigns, checks or deduplicates IDs.
            GetPostByID(name, post).Comments.Add(comment);
            // Returns the same object that was stored, so later changes to it also change the
            // comment held in the post.
            return comment;
        }       
    }
}
